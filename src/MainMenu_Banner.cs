/*
 * Sets up one bottom banner ad on the first instance, which survives scene loads; ShowBanner and
 * HideBanner need that instance, since later copies create no banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MainMenu_Banner : MonoBehaviour {
    public static MainMenu_Banner Instance { get; set; }
    public string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
    private BannerView bannerView;

    void Awake() {
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public void ShowBanner() {
        bannerView.Show();
    }

    public void HideBanner() {
        bannerView.Hide();
    }
}
