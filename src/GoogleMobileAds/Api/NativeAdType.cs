/*
 * Lists native ad kinds; only a custom template is declared.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    };
}
