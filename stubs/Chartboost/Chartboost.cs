// Stand-in for the rewarded video SDK, which is not rebuilt here: a video is cached for each
// location from the start; on the next frame the viewer watches a shown one to its end, or
// dismisses it when watchToEnd is false.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public enum CBImpressionError
	{
	}

	public static class Chartboost
	{
		private static readonly HashSet<CBLocation> watched = new HashSet<CBLocation>();

		public static bool watchToEnd = true;

		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static event Action<CBLocation> didDismissRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;

		public static bool hasRewardedVideo(CBLocation location)
		{
			return !watched.Contains(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			watched.Remove(location);
		}

		/// <summary>
		/// Plays the cached video; a viewer who watches to the end earns one reward.
		/// </summary>
		public static void showRewardedVideo(CBLocation location)
		{
			watched.Add(location);
			Console.WriteLine("rewarded video shown");
			Engine.RunNextFrame(() =>
			{
				if (!watchToEnd)
				{
					if (didDismissRewardedVideo != null)
					{
						didDismissRewardedVideo(location);
					}
					return;
				}
				if (didCompleteRewardedVideo != null)
				{
					didCompleteRewardedVideo(location, 1);
				}
				if (didCloseRewardedVideo != null)
				{
					didCloseRewardedVideo(location);
				}
			});
		}
	}
}
