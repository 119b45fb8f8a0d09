namespace GoogleMobileAds.Api
{
    // This enum governs the fetching and parsing of native ad assets.
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, and as 0 it is also the default value.
        /// </summary>
        CustomTemplate = 0,
    }
}
