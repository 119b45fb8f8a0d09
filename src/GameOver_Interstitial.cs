/*
 * Keeps one interstitial ad for the whole run: the first instance survives scene loads and
 * requests an ad at once, and each ShowInterstitial that finds that ad loaded shows it and
 * requests the next one. Later copies set nothing up.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameOver_Interstitial : MonoBehaviour {
    public static GameOver_Interstitial Instance { get; set; }
    public string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private InterstitialAd interstitial;

    void Awake() {
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            RequestInterstitial();
        }
    }

    void RequestInterstitial() {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Shows the ad loaded ahead, then loads the next one.
    /// </summary>
    public void ShowInterstitial() {
        if (interstitial.IsLoaded()) {
            interstitial.Show();
            RequestInterstitial();
        }
    }
}
