// Stand-in for the AdUnion ad/billing SDK's Unity API (an ad and billing service is not rebuilt):
// Platform answers from its device state (network up, no exit ad loaded unless set; the exit ad
// shows while loaded and asked for); Purchase records the
// request and answers nothing (a purchase never completes by itself: only a test's own call of
// UnityHandler.PurchaseSuccess reports one); GetTime answers through UnityHandler.onGetServerTime
// with this machine's clock (seconds since 1970).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdUnionPlugin
{
    public class Platform
    {
        public const int LAND_BOTTOM = 0;
        /// <summary>The product indexes asked for, in order.</summary>
        public static readonly List<int> purchases = new List<int>();

        protected Platform() { }
        public static void ShowFeatureviewRect(int position) { }
        public static void HideFeatureview() { }
        public static void ShowAds() { }
        public static void HideAds() { }
        public static void ShowExitAds() { exitAdShowing = exitAdLoaded; }
        public static void HideExitAds() { exitAdShowing = false; }
        /// <summary>The device's state as the SDK sees it: the network, and whether the small exit ad has loaded.</summary>
        public static bool networkUp = true, exitAdLoaded;
        private static bool exitAdShowing;
        public static bool IsFullScreenIsShowing() { return false; }
        public static bool IsFullScreenSmallIsShowing() { return exitAdShowing; }
        public static bool IsFullScreenSmallIsReady() { return exitAdLoaded; }
        public static bool IsNetworkOk() { return networkUp; }
        public static void MoreGames() { Debug.Log("[AdUnion] more games"); }
        public static void ShowQuests() { Debug.Log("[AdUnion] quests"); }
        public static void UpdateQuest(string id, int count) { }
        public static void ClearNotification() { }
        public static void Purchase(int productIndex)
        {
            purchases.Add(productIndex);
            Debug.Log("[AdUnion] purchase " + productIndex + " asked: unpaid");
        }
        public static void GetTime()
        {
            long seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            RobotManager.UnityHandler.Instance.GetServerTime(seconds.ToString());
        }
    }
}

public class Platform : AdUnionPlugin.Platform
{
    private Platform() { }
}

namespace RobotManager
{
    /// <summary>The SDK's receiver of native callbacks; its methods are what the Java side sends.</summary>
    public class UnityHandler : MonoBehaviour
    {
        public enum Message { BackPressed, HomePressed }

        private static UnityHandler instance;
        public static UnityHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("UnityHandler");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<UnityHandler>();
                }
                return instance;
            }
        }

        public event Action<Message> onHandle;
        public event Action<int> onPurchaseSuccess;
        public event Action<long> onGetServerTime;
        public event Action<string> onClaim;
        public event Action<string> onNewQuest;
        public event Action<string> onVideoCompleted;
        public event Action<string> onVideoStarted;
        public event Action<string> onVideoShow;
        public event Action<string> onVideoHide;
        public event Action<string> onVideoFetchCompleted;
        public event Action<string> onVideoFetchFailed;

        public void Handle(string message) { if (onHandle != null) onHandle((Message)Enum.Parse(typeof(Message), message)); }
        public void PurchaseSuccess(string id) { if (onPurchaseSuccess != null) onPurchaseSuccess(int.Parse(id)); }
        public void GetServerTime(string seconds) { if (onGetServerTime != null) onGetServerTime(long.Parse(seconds)); }
        public void Claim(string json) { if (onClaim != null) onClaim(json); }
        public void NewQuest(string id) { if (onNewQuest != null) onNewQuest(id); }
        public void VideoCompleted(string id) { if (onVideoCompleted != null) onVideoCompleted(id); }
        public void VideoStarted(string id) { if (onVideoStarted != null) onVideoStarted(id); }
        public void VideoShow(string id) { if (onVideoShow != null) onVideoShow(id); }
        public void VideoHide(string id) { if (onVideoHide != null) onVideoHide(id); }
        public void VideoFetchCompleted(string id) { if (onVideoFetchCompleted != null) onVideoFetchCompleted(id); }
        public void VideoFetchFailed(string id) { if (onVideoFetchFailed != null) onVideoFetchFailed(id); }
    }
}

namespace P4Client
{
    /// <summary>The push SDK's message type; files only alias it.</summary>
    public class Message { }
}
