// A plain stand-in for the i-mobile ad SDK's Unity plug-in: it shows no ad and prints one "ad:" line a call.
using System;

public class IMobileSdkAdsUnityPlugin {
	public enum AdType { Banner, Banner320x50 }
	public enum AdAlignPosition { Middle, Right }
	public enum AdValignPosition { Top, Bottom }

	static int lastViewId;

	public static void registerInline(string publisherId, string mediaId, string spotId) {
		Console.WriteLine("ad: register inline " + spotId);
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId) {
		Console.WriteLine("ad: register full screen " + spotId);
	}

	public static void start(string spotId) {
		Console.WriteLine("ad: start " + spotId);
	}

	public static void show(string spotId) {
		Console.WriteLine("ad: show full screen " + spotId);
	}

	public static int show(string spotId, AdType type, AdAlignPosition align, AdValignPosition valign) {
		lastViewId++;
		Console.WriteLine("ad: show " + type + " " + align + " " + valign + " " + spotId + " as view " + lastViewId);
		return lastViewId;
	}

	public static void setVisibility(int viewId, bool visible) {
		Console.WriteLine("ad: view " + viewId + (visible ? " shown" : " hidden"));
	}
}
