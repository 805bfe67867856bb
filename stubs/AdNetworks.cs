// Stand-ins for the ad networks: the Google Mobile Ads plug-in (its AdPosition, a banner and an
// interstitial) and AdColony's video ads. They print what the device would show; a video is ready.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        public void Show(AdPosition position) => Debug.Log("Ad: banner shown at the " + position);
        public void Hide() => Debug.Log("Ad: banner hidden");
    }

    public class InterstitialAd
    {
        public void Show() => Debug.Log("Ad: interstitial shown");
    }
}

public static class AdColony
{
    public static bool IsVideoAvailable() => true;
    public static void ShowVideoAd() => Debug.Log("Ad: video shown");
}
