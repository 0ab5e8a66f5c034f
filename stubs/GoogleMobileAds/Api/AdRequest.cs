// Stand-in for the ad SDK's ad request: empty, so that the game's client interfaces compile.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }
}
