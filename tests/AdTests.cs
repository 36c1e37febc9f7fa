/*
 * Checks the ad script found on "adMaster" together with Chartboost: that a second copy removes
 * itself and the first outlives a scene load, that a cached interstitial or rewarded video mutes
 * the audio listener while shown and is cached again on close, and that with nothing cached a
 * network probe decides whether an ad gets cached. Display events and log lines are read from
 * captured standard output.
 */
using System.Text.RegularExpressions;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class AdTests : Game
{
    static GoogleMobileAdsDemoScript ads() => find<GoogleMobileAdsDemoScript>("adMaster");

    [Fact]
    public void SecondAdMasterDestroysItselfAndTheFirstSurvivesTheLoad()
    {
        menu();
        GoogleMobileAdsDemoScript first = ads();
        GoogleMobileAdsDemoScript second = new GameObject("adMaster").AddComponent<GoogleMobileAdsDemoScript>();
        // The second adMaster's object compares equal to null, which is how the test sees it
        // removed itself while Instance stays on the first.
        Assert.True(second.gameObject == null);
        Assert.Same(first, GoogleMobileAdsDemoScript.Instance);
        Application.LoadLevel("Main");
        // After "Main" loads, the same component is still found by name, so the first object
        // outlived the scene change.
        Assert.Same(first, ads());
        // Its events stay attached once: one display, one mute.
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        string shown = output(_ => Chartboost.showInterstitial(CBLocation.HomeScreen));
        // Exactly one "didDisplayInterstitial" line shows the display handler is attached once,
        // even after the duplicate and the load.
        Assert.Single(Regex.Matches(shown, "didDisplayInterstitial"));
    }

    [Theory]
    [InlineData("showI")]
    [InlineData("showIV")]
    public void CachedInterstitialShowsAfterAFifthOfASecondMutedUntilClosed(string call)
    {
        menu();
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        if (call == "showI")
            ads().showI();
        else
            ads().showIV();
        // At 0.1 s the volume is still 1 and by 0.2 s it is 0, so the show lands between those
        // times; showing also empties the cache until closing fills it again.
        Engine.Step(0.1f);
        Assert.Equal(1, AudioListener.volume);
        Engine.Step(0.1f);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Chartboost.hasInterstitial(CBLocation.HomeScreen));
        Chartboost.closeAd();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen));
    }

    [Fact]
    public void CachedRewardedVideoShowsMutedUntilClosedAndTheNextIsCached()
    {
        menu();
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
        ads().ShowChartBoostVideo();
        steps(2);
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("didCompleteRewardedVideo", output(_ => Chartboost.closeAd()));
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Chartboost.hasRewardedVideo(CBLocation.HomeScreen));
    }

    [Fact]
    public void WithNothingCachedTheProbeCachesAnAdOnSuccess()
    {
        LoopbackNetwork.connect(true);
        menu();
        ads().showI();
        ads().ShowChartBoostVideo();
        // stepUntil polls up to 500 frames with real sleeps so the probe can finish; volume stays
        // 1 because ads were only cached, not shown.
        stepUntil(() => Chartboost.hasInterstitial(CBLocation.HomeScreen) && Chartboost.hasRewardedVideo(CBLocation.HomeScreen));
        Assert.True(Chartboost.hasInterstitial(CBLocation.HomeScreen));
        Assert.True(Chartboost.hasRewardedVideo(CBLocation.HomeScreen));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void WithNothingCachedAFailedProbeLogsAndCachesNothing()
    {
        menu();
        // The writer is handed in so the loop can poll captured text while the action runs; the
        // probe fails because Game's constructor leaves the loopback network disconnected.
        string log = output(written =>
        {
            ads().showI();
            stepUntil(() => written.ToString().Contains("NO Internet Connection..."));
        });
        Assert.Contains("NO Internet Connection...", log);
        Assert.False(Chartboost.hasInterstitial(CBLocation.HomeScreen));
    }
}
