/*
 * Caches and shows Chartboost ads at a location, preferring a rewarded video over an interstitial,
 * and passes rewarded-video completions on through a static action. The handler for Chartboost's
 * completion event is attached in OnEnable and detached in OnDisable. Start reads a stored last
 * display time from PlayerPrefs and pre-caches both ad kinds for LevelComplete. Each show call
 * requests a fresh cache right after showing.
 */
using ChartboostSDK;
using System;
using UnityEngine;

public class AdsController : MonoBehaviour 
{
    /// <summary>
    /// Minimum time between display ads, in seconds
    /// </summary>
    public int DisplayAdsInterval;

    public static Action<int> DidCompleteRewardedVideoAdAction;

    private string Key_AdsLastDisplayDate = "AdsLastDisplayDate";

    private DateTime AdsLastDisplayTime;

    private void OnEnable()
    {
        Chartboost.didCompleteRewardedVideo += DidCompleteRewardedVideoAd;
    }

    private void OnDisable()
    {
        Chartboost.didCompleteRewardedVideo -= DidCompleteRewardedVideoAd;
    }

    void Start () 
    {
        // Retrieve the date of the last ad display.
        string adsLastDisplayTime = PlayerPrefs.GetString(Key_AdsLastDisplayDate, string.Empty);
        CacheStaticAd(CBLocation.LevelComplete);
        CacheRewardedVideoAd(CBLocation.LevelComplete);
        // An empty stored string gives the default DateTime (DateTime.MinValue, year 1). Otherwise
        // Convert.ToDateTime parses the string and throws if it cannot.
        AdsLastDisplayTime = adsLastDisplayTime != string.Empty ? Convert.ToDateTime(adsLastDisplayTime) : new DateTime();
    }

    public void CacheStaticAd(CBLocation location)
    {
        if(!Chartboost.hasInterstitial(location))
        {
            Chartboost.cacheInterstitial(location);
        }
    }

    public void CacheRewardedVideoAd(CBLocation location)
    {
        if(!Chartboost.hasRewardedVideo(location))
        {
            Chartboost.cacheRewardedVideo(location);
        }
    }

    /// <summary>
    /// Shows an ad at the specified location. Those ad can be either 
    /// static images or video with rewards.
    /// </summary>
    public void ShowAd(CBLocation location)
    {
        // A rewarded video wins when both kinds are cached. If neither is cached, nothing is
        // shown.
        if(Chartboost.hasRewardedVideo(location))
        {
            ShowRewardedVideoAd(location);
        }
        else if(Chartboost.hasInterstitial(location))
        {
            ShowStaticAd(location);
        }
    }

    public void ShowStaticAd(CBLocation location)
    {
        Debug.LogFormat("Static Ad for location {0} is available. Showing Ad.", location);
        Chartboost.showInterstitial(location);
        // Requesting the next interstitial right after showing keeps one ready for the next call.
        // CacheStaticAd skips the request while one is still cached.
        CacheStaticAd(location);
    }

    public void ShowRewardedVideoAd(CBLocation location)
    {
        Debug.LogFormat("Rewarded video for location {0} is available. Starting playback.", location);
        Chartboost.showRewardedVideo(location);
        CacheRewardedVideoAd(location);
    }

    private void DidCompleteRewardedVideoAd(CBLocation location, int currency)
    {
        Debug.LogFormat("Completed rewarded video ad for location {0}. Earned currency: {1}", location, currency);
        // Subscribers receive only the earned currency amount. With no subscriber attached, Invoke
        // on the null delegate throws a NullReferenceException.
        DidCompleteRewardedVideoAdAction.Invoke(currency);
    }

}
