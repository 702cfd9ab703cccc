using UnityEngine;
using System;
namespace GoogleMobileAds.Common
{
    using System;
    using System.Collections.Generic;
    using GoogleMobileAds.Api;
    /// <summary>
    /// Loads custom native ads. Results arrive through the two events, not as a return value from
    /// LoadAd.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when an ad  fails to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when a Custom Native Ad is received.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Gets an ad.
        /// </summary>
        void LoadAd(AdRequest request);
    }






    /// <summary>
    /// One loaded custom native ad. Valid asset keys come from GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the id of the native ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image asset that corresponds to the provided key as byte array.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a List of the names of available string and image assets.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the string name-value pair that corresponds with the provided key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Notifies the native ad that the asset corresponding to the provided key was clicked.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Notifies the native ad of an impression that should be recorded by ad network.
        /// </summary>
        void RecordImpression();
    }
}
