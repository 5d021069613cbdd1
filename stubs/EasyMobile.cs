// Stand-in for the EasyMobile ad service: it counts and logs each request and shows nothing.
namespace EasyMobile;

public static class AdManager {
    public static int interstitialRequests;

    public static void ShowInterstitialAd() {
        interstitialRequests++;
        UnityEngine.Debug.Log("Ad: interstitial requested");
    }
}
