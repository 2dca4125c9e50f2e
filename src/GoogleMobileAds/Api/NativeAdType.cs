/*
 * Ad formats a native ad loader can produce; only custom templates are defined.
 */
namespace GoogleMobileAds.Api
{
public enum NativeAdType
{
    CustomTemplate
}
}
