using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // IGoogleMobileAdsInterstitialClient is an interface for creation and management of
    // a single interstitial instance.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(AdRequest request);
        /// <summary>
        /// Lets callers check readiness before calling ShowInterstitial.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}
