// Stand-in for the push notification plugin's object (no push service here): records and prints its init.
using System;
using UnityEngine;

public enum Production { Development, Production }

public class PushNotificationObject : MonoBehaviour
{
	public Production production;
	public string InitializedWith;

	public void Init(string bundleId)
	{
		InitializedWith = bundleId;
		Console.WriteLine("[push] init " + bundleId + " (" + production + ")");
	}
}
