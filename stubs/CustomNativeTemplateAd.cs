// Stand-in for GoogleMobileAds.Api.CustomNativeTemplateAd: the type the native ad event names.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd
	{
	}
}
