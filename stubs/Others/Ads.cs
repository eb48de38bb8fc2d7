// Stand-ins for the two ad services, which are not rebuilt. Unity Ads (Advertisement): no ad is
// ever ready unless a test's own call (SetReadyForTest) says so. The banner and interstitial
// service (GoogleMobileAdsDemoScript): prints when the banner shows or hides, keeps whether an
// interstitial was requested, and shows only a requested one.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        static ShowResult outcome = ShowResult.Finished;
        /// <summary>How many ads were shown.</summary>
        public static int shownCount { get; private set; }

        static Advertisement()
        {
            EngineHost.ResetHooks += () => { ready = false; outcome = ShowResult.Finished; shownCount = 0; };
        }

        /// <summary>For a test only: whether an ad is ready, and how watching it ends.</summary>
        internal static void SetReadyForTest(bool isReady, ShowResult result = ShowResult.Finished)
        {
            ready = isReady;
            outcome = result;
        }

        public static bool IsReady(string placementId = null) { return ready; }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            ShowResult result = ready ? outcome : ShowResult.Failed;
            if (ready) shownCount++;
            Console.WriteLine("Advertisement.Show " + (placementId ?? "video") + ": " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public bool interstitialRequested;
    public int interstitialsShown;

    public void ShowBannerAds()
    {
        print("ads: banner shown");
    }

    public void HideBannerAds()
    {
        print("ads: banner hidden");
    }

    public void RequestInterstitial()
    {
        interstitialRequested = true;
        print("ads: interstitial requested");
    }

    public void ShowInterstitial()
    {
        if (!interstitialRequested)
        {
            print("ads: no interstitial loaded");
            return;
        }
        interstitialRequested = false;
        interstitialsShown++;
        print("ads: interstitial shown");
    }
}
