using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // IGoogleMobileAdsBannerClient is an interface for creation and management of a single
    // banner instance.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates the banner that the other members load, show, hide and destroy.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
