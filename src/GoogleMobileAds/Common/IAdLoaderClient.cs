using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface to delegate AdLoader events.
    public interface IAdLoaderClient
    {
        // This event is triggered when a Native Ad has failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This event is triggered when the custom native template ad has loaded.
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        // Sends a request to the network to load an ad for this AdLoader.
        void LoadAd(AdRequest request);
    }
}
