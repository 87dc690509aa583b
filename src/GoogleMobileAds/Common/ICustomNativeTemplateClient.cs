using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform side of a custom native template ad. Names from GetAvailableAssetNames are the keys
    /// taken by GetText and GetImageByteArray.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the ID of the COmponent template that was used to load this instance.
        string GetTemplateId();

        // Returns image in form of bytes array for the given key(assetName).
        byte[] GetImageByteArray(string key);

        // String consisting of the keys of Image assets 
        // and String assets defined by the loaded Native Ads
        List<string> GetAvailableAssetNames();

        // Returns String asset for the given key.
        string GetText(string key);

        // Should be called to signify a valid ad click on the default image view.
        void PerformClick(string assetName);

        // Should be called to record an impression to the Custom native ad.
        void RecordImpression();
    }
}
