using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Interface for a native ad loader client.
    public interface IAdLoaderClient
    {
        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a custom native ad template has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Starts loading a native ad.
        void LoadAd(AdRequest request);
    }
}
