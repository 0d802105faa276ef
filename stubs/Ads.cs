// Stand-ins for the ad SDKs and the studio's ad helper scripts: no ad is shown here. Each call is
// kept in Ads.calls, in order, so that a host can see what was asked.
using System.Collections.Generic;

public static class Ads
{
    public static readonly List<string> calls = new List<string>();
    internal static void Clear() { calls.Clear(); }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Ads.calls.Add("Chartboost.cacheInterstitial"); }
        public static void showInterstitial(CBLocation location) { Ads.calls.Add("Chartboost.showInterstitial"); }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { Ads.calls.Add("MobileAds.Initialize " + appId); }
    }
}

public static class AdNetworkID_Android
{
    /// <summary>A placeholder: this build has no ad account.</summary>
    public const string appId = "no-ads";
}

public class GoogleMobileAdsDemoScript
{
    public static void RequestBanner() { Ads.calls.Add("RequestBanner"); }
    public static void RequestInterstitial() { Ads.calls.Add("RequestInterstitial"); }
    public static void ShowInterstitial() { Ads.calls.Add("ShowInterstitial"); }
}

public class AdNetwork
{
    public static void moreAppsLink() { Ads.calls.Add("AdNetwork.moreAppsLink"); }
    public static void SendFeedbackMail() { Ads.calls.Add("AdNetwork.SendFeedbackMail"); }
}
