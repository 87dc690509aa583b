using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad Types of 'Native' Ads
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom Native Template Ad Enum
        /// </summary>
        CustomTemplate
    }
}
