// Stand-in for the Chartboost ads plug-in (ChartboostSDK): a cache request makes one ad ready;
// showing asks shouldDisplayInterstitial, uses the ad and raises didDisplayInterstitial.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public enum CBImpressionError { Internal, NoAdFound, NetworkFailure }

	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation GameStart = new CBLocation("Game Start");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> interstitials = new HashSet<CBLocation>(), moreApps = new HashSet<CBLocation>();
		/// <summary>How many interstitials and more-apps pages were shown.</summary>
		public static int interstitialsShown { get; private set; }
		public static int moreAppsShown { get; private set; }

		public static event Func<CBLocation, bool> shouldDisplayInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;

		public static bool hasInterstitial(CBLocation location) => interstitials.Contains(location);
		public static void cacheInterstitial(CBLocation location) => interstitials.Add(location);
		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Contains(location)) { didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound); return; }
			if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location)) return;
			interstitials.Remove(location);
			// No ad appears in this stub: a show only removes the cached ad, counts it and raises
			// didDisplayInterstitial.
			interstitialsShown++;
			didDisplayInterstitial?.Invoke(location);
		}
		public static bool hasMoreApps(CBLocation location) => moreApps.Contains(location);
		public static void cacheMoreApps(CBLocation location) => moreApps.Add(location);
		public static void showMoreApps(CBLocation location)
		{
			if (moreApps.Remove(location)) moreAppsShown++;
		}
		public static void Reset()
		{
			interstitials.Clear(); moreApps.Clear(); interstitialsShown = moreAppsShown = 0;
			shouldDisplayInterstitial = null; didDisplayInterstitial = null; didFailToLoadInterstitial = null;
		}
	}
}
