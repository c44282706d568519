// Stand-in for the i-mobile ad plugin (never a real ad): keeps spots, views and observers, prints each call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IMobileIconParams
{
	public int iconNumber;
	public bool iconTitleEnable;
	public int iconViewLayoutWidth;
	public int iconSize;
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType { Banner, Banner2, Banner5, Icon }
	public enum AdAlignPosition { Left, Center, Right }
	public enum AdValignPosition { Top, Middle, Bottom }

	public class View
	{
		public string spot;
		public bool visible;
	}

	// spot id -> "inline" or "fullscreen"
	public static readonly Dictionary<string, string> Registered = new Dictionary<string, string>();
	public static readonly Dictionary<int, View> Views = new Dictionary<int, View>();
	public static readonly List<string> Observers = new List<string>();
	static int nextViewId = 10001;

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
		Registered[spotId] = "inline";
		Print("registerInline " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
		Registered[spotId] = "fullscreen";
		Print("registerFullScreen " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void start(string spotId)
	{
		Print("start " + spotId);
	}

	public static void show(string spotId)
	{
		NewView(spotId, "(full screen)");
	}

	public static int show(string spotId, AdType adType, AdAlignPosition align, AdValignPosition valign)
	{
		return NewView(spotId, adType + " " + align + " " + valign);
	}

	public static int show(string spotId, AdType adType, int left, int top, IMobileIconParams iconParams)
	{
		return NewView(spotId, adType + " at " + left + "," + top + " size " + iconParams.iconSize);
	}

	public static void setVisibility(int adViewId, bool visible)
	{
		if (Views.TryGetValue(adViewId, out var view)) view.visible = visible;
		Print("view " + adViewId + " visible " + (visible ? "true" : "false"));
	}

	public static void addObserver(string gameObjectName)
	{
		Observers.Add(gameObjectName);
		Print("addObserver " + gameObjectName);
	}

	public static void removeObserver(string gameObjectName)
	{
		Observers.Remove(gameObjectName);
		Print("removeObserver " + gameObjectName);
	}

	static int NewView(string spotId, string how)
	{
		int id = nextViewId++;
		Views[id] = new View { spot = spotId, visible = true };
		Print("show " + spotId + " " + how + " -> " + id);
		DidShow(spotId);
		return id;
	}

	static void DidShow(string spotId)
	{
		foreach (var name in Observers.ToArray())
			GameObject.Find(name)?.SendMessage("imobileSdkAdsSpotDidShow", spotId, SendMessageOptions.DontRequireReceiver);
	}

	static void Print(string line)
	{
		Console.WriteLine("[ad] imobile " + line);
	}
}
