// Stand-in for the ad service: only the type that IGoogleMobileAdsBannerClient names.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}
}
