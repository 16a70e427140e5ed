/*
 * A single value, CustomTemplate, which is also its zero default.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
