using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Allows an app to specify the user's gender, or choose not to say. This information is shared
    /// with the application's chosen advertisers for ad customization.
    ///
    /// <para>A publisher may choose a gender using the setGender method on an AdRequest. There are
    /// three possible values: MALE, FEMALE, and UNKNOWN</para>
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value of an unset Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
