/*
 * Declares the native ad type, whose only member is CustomTemplate, and gender values.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
