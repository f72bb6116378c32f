// Stand-in for the Chartboost ad service (ChartboostSDK): shows no ads, prints each call. A
// rewarded video counts as watched to the end as soon as it is shown.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		/// <summary>A rewarded video was watched to the end: its location and reward.</summary>
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void cacheRewardedVideo(CBLocation location) => Console.WriteLine("ad: cache rewarded video at " + location);

		public static void cacheInterstitial(CBLocation location) => Console.WriteLine("ad: cache interstitial at " + location);

		public static void showInterstitial(CBLocation location) => Console.WriteLine("ad: show interstitial at " + location);

		public static void showRewardedVideo(CBLocation location)
		{
			Console.WriteLine("ad: show rewarded video at " + location);
			didCompleteRewardedVideo?.Invoke(location, 1);
		}
	}
}
