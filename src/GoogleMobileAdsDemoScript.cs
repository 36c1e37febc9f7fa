/*
 * Keeps one persistent object that shows Chartboost interstitials and rewarded videos at the
 * HomeScreen location and opens two store pages. Each show call waits 0.2 seconds and shows the ad
 * if one is cached. Otherwise it probes the network and, if the probe succeeds, asks the SDK to
 * cache one. SDK event handlers are attached in OnEnable and detached in OnDisable. Most only log,
 * but they also mute global audio while an ad is displayed, restore it on close, and immediately
 * cache the next ad of that kind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using ChartboostSDK;
using UnityEngine.SceneManagement;

using UnityEngine.EventSystems;
public class GoogleMobileAdsDemoScript : MonoBehaviour 
{
	
	private static GoogleMobileAdsDemoScript instance = null;
	public static GoogleMobileAdsDemoScript Instance
	{
		get
		{
			return instance;
		}
	}
	void Awake()
	{
		// Keeps the first instance; later copies destroy their own GameObject, so Instance keeps
		// pointing at the survivor.
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}	
		
		instance = this;
		// Keeps this object and its delegate subscriptions alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	void Start() {
	}

	public void ShowStartAppIntertial()
	{
	}
	public void showB()
	{
	}
	public void HideBannerAds()
	{
	}
	/// <summary>
	/// showI, showIV and ShowCBPause all end in the same HomeScreen interstitial check.
	/// </summary>
	public void showI()
	{
		ShowInterstitial();
	}
	public void showIV()
	{
		ShowInterstitialVideo();
	}

	private void RequestInterstitialVideo()
	{
	}
	
	 void RequestBanner()
	{	
	}
	
	 void RequestInterstitial()
	{
	}
	
	void ShowInterstitial()
	{
		StartCoroutine(addIntertioal());
	}
	
	/// <summary>
	/// Shows the cached HomeScreen interstitial after 0.2 seconds; with none cached, nothing shows
	/// now and a cache request is started for a later call.
	/// </summary>
	IEnumerator addIntertioal() {
        yield return new WaitForSeconds(0.2f);
	  if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
              Chartboost.showInterstitial(CBLocation.HomeScreen);
		else
		{
			Request_ChartBoostInt_Chek_Conn();
		}
	}

	void ShowInterstitialVideo()
	{
		StartCoroutine(addIntertioalVideo());
	}
	
	IEnumerator addIntertioalVideo() {
        yield return new WaitForSeconds(0.2f);
  if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
              Chartboost.showInterstitial(CBLocation.HomeScreen);
		else
		{
			Request_ChartBoostInt_Chek_Conn();
		}
	}

	public void ShowChartBoostVideo()
	{
		StartCoroutine(addChartBoostVideo());
	}
	
	/// <summary>
	/// Shows a cached HomeScreen rewarded video; otherwise it starts the connectivity check that
	/// caches one.
	/// </summary>
	IEnumerator addChartBoostVideo() {
        yield return new WaitForSeconds(0.2f);
			 
           if (Chartboost.hasRewardedVideo(CBLocation.HomeScreen))
              Chartboost.showRewardedVideo(CBLocation.HomeScreen);
			else
			{
				Request_ChartBoostVideo_Chek_Conn();
			}
	}

	
	void ShowCBPause()
	{
		StartCoroutine(addCB());
	}
	
	IEnumerator addCB() {
        yield return new WaitForSeconds(0.2f);
	  if (Chartboost.hasInterstitial(CBLocation.HomeScreen))
              Chartboost.showInterstitial(CBLocation.HomeScreen);
			else
			{
				Request_ChartBoostInt_Chek_Conn();
			}
	}

	/// <summary>
	/// Both link methods pass a fixed store URL to Application.OpenURL.
	/// </summary>
	public void RateUsLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.glulengames.fastracingfuriousstunt8&hl=en");
	}
	public void MoreGamesLink()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=dordelia+games");
	}

	
	/// <summary>
	/// Caches without any connectivity check; the close handler calls it right after an ad closes.
	/// </summary>
	public void Request_ChartBoostInt()
	{
				Chartboost.cacheInterstitial( CBLocation.HomeScreen );

	}

	public void Request_ChartBoostVideo()
	{
				Chartboost.cacheRewardedVideo( CBLocation.HomeScreen );

	}

	/// <summary>
	/// Started by name, so it runs as a coroutine on this object and needs the object active.
	/// </summary>
	public void Request_ChartBoostInt_Chek_Conn()
	{
    StartCoroutine("checkInternetConnectionChart");

	}

	IEnumerator checkInternetConnectionChart()
	{

			// A plain web request serves as a connectivity probe: any error counts as offline and
			// is only logged, so no cache request goes out.
			WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null)
		{
			Chartboost.cacheInterstitial( CBLocation.HomeScreen );
		}
		else
		{
			Debug.Log ("NO Internet Connection...");
		}
		// Releases the request whether the probe succeeded or failed.
		www.Dispose();
	}
	public void Request_ChartBoostVideo_Chek_Conn()
	{
    StartCoroutine("checkInternetConnectionChartVideo");

	}
	IEnumerator checkInternetConnectionChartVideo()
	{
			WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error == null)
		{
				Chartboost.cacheRewardedVideo( CBLocation.HomeScreen );
		}
		else
		{
			Debug.Log ("NO Internet Connection...");
		}
		www.Dispose();
	}


    /// <summary>
    /// Adding the handlers on enable and removing the same ones on disable stops them from being
    /// attached twice after re-enabling.
    /// </summary>
    void OnEnable() {
        SetupDelegates();
	}

	// Sets up delegates for Chartboost SDK events.
	void SetupDelegates()
	{
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;

		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
	}

	void OnDisable() {
        
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
	}

    /// <summary>
    /// Load failures are only logged; no retry is scheduled here.
    /// </summary>
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
        print(String.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }

    void didDismissInterstitial(CBLocation location) {
        print("didDismissInterstitial: " + location);
    }

    void didCloseInterstitial(CBLocation location) {
        // Restores the volume zeroed in didDisplayInterstitial and re-caches, so the next show
        // finds an ad ready.
        AudioListener.volume = 1;
		print("didCloseInterstitial: " + location);
		Request_ChartBoostInt();
    }

    void didClickInterstitial(CBLocation location) {
        print("didClickInterstitial: " + location);
    }

    void didCacheInterstitial(CBLocation location) {
        print("didCacheInterstitial: " + location);
    }

    void didDisplayInterstitial(CBLocation location) {
        AudioListener.volume = 0;
        print("didDisplayInterstitial: " + location);
    }



    void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
        Debug.Log(String.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location) {
        Debug.Log("didDismissRewardedVideo: " + location);
    }

    void didCloseRewardedVideo(CBLocation location) {
		
        Debug.Log("didCloseRewardedVideo: " + location);
		// Same mute and unmute pairing as interstitials, with didDisplayRewardedVideo zeroing the
		// volume.
		AudioListener.volume = 1;
		Request_ChartBoostVideo();
    }

    void didClickRewardedVideo(CBLocation location) {
        Debug.Log("didClickRewardedVideo: " + location);
    }

    void didCacheRewardedVideo(CBLocation location) {
        Debug.Log("didCacheRewardedVideo: " + location);
    }

    /// <summary>
    /// Always returns true, so this class never blocks the SDK from showing a rewarded video.
    /// </summary>
    bool shouldDisplayRewardedVideo(CBLocation location) {
        Debug.Log("shouldDisplayRewardedVideo: " + location);
        return true;
    }

    /// <summary>
    /// The reward amount is only logged; nothing in this class grants it.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward) {
        Debug.Log(String.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
    }

    void didDisplayRewardedVideo(CBLocation location) {
		AudioListener.volume = 0;
        Debug.Log("didDisplayRewardedVideo: " + location);
    }
}
