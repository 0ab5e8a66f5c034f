/*
 * Names the two banner placements, Top and Bottom, valued 0 and 1.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1
    }
}
