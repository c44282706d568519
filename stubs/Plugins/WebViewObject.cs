// Stand-in for the web view plugin's WebViewObject (no web view here): fetches the page with a GET (before the load call returns) and keeps its state.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string Url;
	public WWW Request;
	public int[] Margins = new int[4];
	public bool Visible;

	public void Init(Action<string> cb)
	{
	}

	public void LoadURL(string url)
	{
		Url = url;
		Console.WriteLine("[webview] " + name + " load " + url);
		Request = new WWW(url);
		Request.Wait();
	}

	public void LoadURLWithData(string url)
	{
		LoadURL(url);
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		Margins = new[] { left, top, right, bottom };
		Console.WriteLine("[webview] " + name + " margins " + left + " " + top + " " + right + " " + bottom);
	}

	public void SetVisibility(bool visibility)
	{
		Visible = visibility;
		Console.WriteLine("[webview] " + name + " visible " + (visibility ? "true" : "false"));
	}
}
