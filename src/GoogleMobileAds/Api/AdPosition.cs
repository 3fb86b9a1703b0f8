#if UNITY_EDITOR || UNITY_ANDROID || (UNITY_IOS || UNITY_IPHONE)

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of ad views.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
#endif
