// Stand-in for the nend ad components (never a real ad): keeps and prints the shown state.
using System;
using UnityEngine;

public class NendAd : MonoBehaviour
{
	public bool IsShown;

	protected virtual string Kind { get { return "ad"; } }

	public void Show()
	{
		IsShown = true;
		Console.WriteLine("[ad] nend " + Kind + " " + name + " show");
	}

	public void Hide()
	{
		IsShown = false;
		Console.WriteLine("[ad] nend " + Kind + " " + name + " hide");
	}
}

public class NendAdBanner : NendAd
{
	protected override string Kind { get { return "banner"; } }
}

public class NendAdIcon : NendAd
{
	protected override string Kind { get { return "icon"; } }
}
