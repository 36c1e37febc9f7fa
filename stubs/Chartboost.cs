// Stand-in for the Chartboost ad SDK, not the SDK: no network and no real ads. It keeps one cached
// ad a kind and location and fires the events GoogleMobileAdsDemoScript subscribes to.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");
        readonly string name;

        CBLocation(string name) { this.name = name; }

        public override string ToString() => name;
    }

    public enum CBImpressionError { NoAdFound }

    public static class Chartboost
    {
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial,
            didCacheInterstitial, didDisplayInterstitial, didDismissRewardedVideo, didCloseRewardedVideo,
            didClickRewardedVideo, didCacheRewardedVideo, didDisplayRewardedVideo;
        public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        static readonly HashSet<string> cached = new HashSet<string>();
        static CBLocation shownAt;
        static bool shownVideo;

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add("interstitial " + location);
            didCacheInterstitial?.Invoke(location);
        }

        public static bool hasInterstitial(CBLocation location) => cached.Contains("interstitial " + location);

        public static void showInterstitial(CBLocation location)
        {
            if (!cached.Remove("interstitial " + location))
            {
                didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            shownAt = location;
            shownVideo = false;
            didDisplayInterstitial?.Invoke(location);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            cached.Add("video " + location);
            didCacheRewardedVideo?.Invoke(location);
        }

        public static bool hasRewardedVideo(CBLocation location) => cached.Contains("video " + location);

        public static void showRewardedVideo(CBLocation location)
        {
            if (!hasRewardedVideo(location))
            {
                didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))
                return;
            cached.Remove("video " + location);
            shownAt = location;
            shownVideo = true;
            didDisplayRewardedVideo?.Invoke(location);
        }

        /// <summary>The viewer closes the ad on screen; a video counts as watched to the end.</summary>
        public static void closeAd()
        {
            CBLocation location = shownAt;
            if (location == null)
                return;
            shownAt = null;
            if (shownVideo)
            {
                // The reward is always 1 in this stub, while the SDK passes the amount configured
                // for the location.
                didCompleteRewardedVideo?.Invoke(location, 1);
                didDismissRewardedVideo?.Invoke(location);
                didCloseRewardedVideo?.Invoke(location);
            }
            else
            {
                didDismissInterstitial?.Invoke(location);
                didCloseInterstitial?.Invoke(location);
            }
        }

        internal static void reset()
        {
            cached.Clear();
            shownAt = null;
        }
    }
}
