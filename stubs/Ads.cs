// Stand-ins for the ad services that the level flow shows between screens: Unity Ads
// (UnityEngine.Advertisements), AdMob (the scene's AdmobAds behaviour) and Chartboost (ChartboostSDK).
// No network: an ad is always ready, and each ad shown prints one line.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady()
		{
			return true;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: ad shown");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	// An interstitial is there to show once cacheInterstitial cached it, until it is shown.
	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			cached.Remove(location);
			Console.WriteLine("Chartboost: interstitial shown");
		}
	}
}

public class AdmobAds : UnityEngine.MonoBehaviour
{
	public void ShowInterstitial()
	{
		print("AdMob: interstitial shown");
	}
}
