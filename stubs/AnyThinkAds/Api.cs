// Stand-in for the AnyThink ad SDK (an ad service, plain): the AnyThinkAds.Api types the game calls.
// Loads succeed at once; showing a loaded ad plays its callbacks in order.
using System;
using System.Collections.Generic;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string msg);
    }

    public interface ATInterstitialAdListener
    {
        void onInterstitialAdLoad(string unitId);
        void onInterstitialAdLoadFail(string unitId, string code, string message);
        void onInterstitialAdShow(string unitId);
        void onInterstitialAdFailedToShow(string unitId);
        void onInterstitialAdStartPlayingVideo(string unitId);
        void onInterstitialAdEndPlayingVideo(string unitId);
        void onInterstitialAdFailedToPlayVideo(string unitId, string code, string message);
        void onInterstitialAdClick(string unitId);
        void onInterstitialAdClose(string unitId);
    }

    public interface ATRewardedVideoListener
    {
        void onRewardedVideoAdLoaded(string unitId);
        void onRewardedVideoAdLoadFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayStart(string unitId);
        void onRewardedVideoAdPlayEnd(string unitId);
        void onRewardedVideoAdPlayFail(string unitId, string code, string message);
        void onRewardedVideoAdPlayClosed(string unitId, bool isReward);
        void onRewardedVideoAdPlayClicked(string unitId);
        void onReward(string unitId);
    }

    public static class ATSDKAPI
    {
        public static string Channel { get; private set; }
        public static Dictionary<string, string> CustomMap { get; private set; }
        public static bool LogDebug { get; private set; }
        public static string AppId { get; private set; }
        public static string AppKey { get; private set; }
        public static bool GDPRAuthShown { get; private set; }
        public static Dictionary<int, Dictionary<string, object>> NetworkGDPRInfo { get; } = new Dictionary<int, Dictionary<string, object>>();

        public static void setChannel(string channel) { Channel = channel; }
        public static void initCustomMap(Dictionary<string, string> customMap) { CustomMap = customMap; }
        public static void setLogDebug(bool isDebug) { LogDebug = isDebug; }

        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            AppId = appId;
            AppKey = appKey;
            listener?.initSuccess();
        }

        public static void showGDPRAuth() { GDPRAuthShown = true; }

        public static void addNetworkGDPRInfo(int networkType, Dictionary<string, object> info)
        {
            NetworkGDPRInfo[networkType] = info;
        }
    }

    public class ATInterstitialAd
    {
        public static readonly ATInterstitialAd Instance = new ATInterstitialAd();

        ATInterstitialAdListener listener;
        readonly HashSet<string> loaded = new HashSet<string>();

        ATInterstitialAd() { }

        public void setListener(ATInterstitialAdListener listener) { this.listener = listener; }

        public void loadInterstitialAd(string placementId, Dictionary<string, string> pairs)
        {
            loaded.Add(placementId);
            listener?.onInterstitialAdLoad(placementId);
        }

        public bool hasInterstitialAdReady(string placementId) { return loaded.Contains(placementId); }

        public void showInterstitialAd(string placementId)
        {
            if (!loaded.Remove(placementId))
            {
                listener?.onInterstitialAdFailedToShow(placementId);
                return;
            }
            listener?.onInterstitialAdShow(placementId);
            listener?.onInterstitialAdStartPlayingVideo(placementId);
            listener?.onInterstitialAdEndPlayingVideo(placementId);
            listener?.onInterstitialAdClose(placementId);
        }
    }

    public class ATRewardedVideo
    {
        public static readonly ATRewardedVideo Instance = new ATRewardedVideo();

        ATRewardedVideoListener listener;
        readonly HashSet<string> loaded = new HashSet<string>();
        public Dictionary<string, Dictionary<string, object>> Settings { get; } = new Dictionary<string, Dictionary<string, object>>();

        ATRewardedVideo() { }

        public void setListener(ATRewardedVideoListener listener) { this.listener = listener; }

        public void addsetting(string placementId, Dictionary<string, object> settings) { Settings[placementId] = settings; }

        public void loadVideoAd(string placementId, Dictionary<string, string> pairs)
        {
            loaded.Add(placementId);
            listener?.onRewardedVideoAdLoaded(placementId);
        }

        public bool hasAdReady(string placementId) { return loaded.Contains(placementId); }

        public void cleanAd(string placementId) { loaded.Remove(placementId); }

        public void showAd(string placementId)
        {
            if (!loaded.Remove(placementId))
            {
                listener?.onRewardedVideoAdPlayFail(placementId, "-1", "not loaded");
                return;
            }
            listener?.onRewardedVideoAdPlayStart(placementId);
            listener?.onRewardedVideoAdPlayEnd(placementId);
            listener?.onReward(placementId);
            listener?.onRewardedVideoAdPlayClosed(placementId, true);
        }
    }

    public class ATNativeAdView
    {
    }

    public class ATMsgTools
    {
        public ATMsgTools() { }

        public void printLogI(string msg) { Console.WriteLine("ATMsgTools: " + msg); }
    }
}
