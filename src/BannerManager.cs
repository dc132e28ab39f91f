/*
 * Shows and hides AdMob ads on Android around each game, and lets the player remove them for good.
 * Game start shows a banner and requests an interstitial; game end hides the banner and shows the
 * interstitial only if it has loaded. The removal choice is saved in PlayerPrefs under adsRemoved
 * and read back in Start, and the static flags gate every ad call.
 */
using UnityEngine;

public class BannerManager : MonoBehaviour {
    
    private static readonly string[] TEST_DEVICES = { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2" };

    /// <summary>
    /// Tracks whether a banner exists, so repeated show or hide calls never create or destroy it
    /// twice.
    /// </summary>
    private static bool bannerActive = false;
    private static bool bannersRemoved = false;

    void Start() {
        if (PlayerPrefs.GetInt("adsRemoved") == 1) {
            bannersRemoved = true;
            hideBanner();
        }
    }
    
    public static void removeBanners(){
        hideBanner();
        // Persisted so Start restores the removal on later launches.
        PlayerPrefs.SetInt("adsRemoved", 1);
        PlayerPrefs.Save();
        bannersRemoved = true;
    }
    public static bool isBannersRemoved()
    {
        return bannersRemoved;
    }

    public static void triggerGameStart() {
        if (!bannersRemoved) {
            if (AdConfig.BANNERS_ENABLED) {
                showBanner();
            }
            prepareInterstitial();
        }
    }

    public static void triggerGameEnd() {
        if (!bannersRemoved) {
            if (AdConfig.BANNERS_ENABLED) {
                hideBanner();
            }

            if (AdMobAndroid.isInterstitalReady()) {
                showInterstitial();
            }
        }
    }

    private static void prepareInterstitial() {
        if(!bannersRemoved)
            AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    }

    private static void showInterstitial() {
        if(!bannersRemoved)
            AdMobAndroid.displayInterstital();
    }


    private static void showBanner() {
        if (!bannerActive && !bannersRemoved) {
            bannerActive = true;
            AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
        }
    }

    private static void hideBanner() {
        if (bannerActive) {
            bannerActive = false;
            AdMobAndroid.destroyBanner();
        }
    }

}
