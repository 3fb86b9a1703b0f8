#if UNITY_EDITOR || UNITY_ANDROID || (UNITY_IOS || UNITY_IPHONE)
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying gender for Ad Request
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
#endif
