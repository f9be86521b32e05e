// Stand-in for the Chartboost ad service: caching makes one ad of that kind ready at once, showing uses it up
// and prints a line; a rewarded video pays RewardedVideoReward, which stands for the network's setting.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation LevelComplete = new CBLocation("Level Complete");

		private readonly string _name;

		private CBLocation(string name)
		{
			_name = name;
		}

		public override string ToString()
		{
			return _name;
		}
	}

	public class Chartboost
	{
		public static int RewardedVideoReward = 10;

		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		private static HashSet<CBLocation> _interstitials = new HashSet<CBLocation>();
		private static HashSet<CBLocation> _rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			_interstitials.Add(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			_rewardedVideos.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return _interstitials.Contains(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return _rewardedVideos.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine(_interstitials.Remove(location) ? "Ad: interstitial at " + location : "Ad: no interstitial at " + location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (!_rewardedVideos.Remove(location))
			{
				Console.WriteLine("Ad: no rewarded video at " + location);
				return;
			}
			Console.WriteLine("Ad: rewarded video at " + location);
			if (didCompleteRewardedVideo != null)
			{
				didCompleteRewardedVideo(location, RewardedVideoReward);
			}
		}
	}
}
