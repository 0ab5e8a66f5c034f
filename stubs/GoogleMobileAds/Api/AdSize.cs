// Stand-in for the ad SDK's banner size: empty, so that the game's client interfaces compile.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }
}
