// Stand-in for the Chartboost SDK (ad service): an ad that is cached loads at once, and one that is
// shown plays to its end and raises the SDK's callbacks.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public class CBInPlay
    {
        public void show() { }
    }

    public static class Chartboost
    {
        private static bool created;
        private static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        private static readonly HashSet<CBLocation> inPlays = new HashSet<CBLocation>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didCloseRewardedVideo;
        public static event Action<CBLocation> didCacheRewardedVideo;
        public static event Action<CBLocation> didCloseInterstitial;

        public static void CreateWithAppId(string appId, string appSignature) { created = true; }

        public static void cacheInterstitial(CBLocation location) { if (created) interstitials.Add(location); }

        public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (interstitials.Remove(location)) didCloseInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            if (!created) return;
            rewardedVideos.Add(location);
            didCacheRewardedVideo?.Invoke(location);
        }

        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideos.Contains(location); }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideos.Remove(location)) return;
            didCompleteRewardedVideo?.Invoke(location, 1);
            didCloseRewardedVideo?.Invoke(location);
        }

        public static void cacheInPlay(CBLocation location) { if (created) inPlays.Add(location); }

        public static CBInPlay getInPlay(CBLocation location) { return inPlays.Remove(location) ? new CBInPlay() : null; }
    }
}
