/*
 * Requests and shows Google Mobile Ads interstitial and banner ads. Start decides by the active
 * scene name: "menu" and "block" request an interstitial, and only "block" also requests a bottom
 * banner. Both ads live in static fields, so one of each is shared by every instance, and each new
 * request destroys the previous ad first. GecisReklamGoster shows a loaded interstitial when the
 * PlayerPrefs key "bblmadm" is 2 or hemenMi is true, then requests the next one. Otherwise it sets
 * the key to 2, so with an ad loaded, plain calls alternate: skip, show, skip, show.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class AdmobReklam : MonoBehaviour
{
    public static InterstitialAd gecisAdmob;
    public static BannerView bannerAdmob;

    void Start()
    {
        if (SceneManager.GetActiveScene().name == "menu" || SceneManager.GetActiveScene().name == "block")
        {
            GecisReklam();
        }
        if (SceneManager.GetActiveScene().name == "block")
        {
            BannerReklam();
        }
    }
    void BannerReklam()
    {
    string bannerKimlik = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";

        if (bannerAdmob != null)
        {
            bannerAdmob.Destroy();
        }

        bannerAdmob = new BannerView(bannerKimlik, AdSize.Banner, AdPosition.Bottom);
        AdRequest istek = new AdRequest.Builder().Build();
        bannerAdmob.LoadAd(istek);


    }
    public static void GecisReklam()
    {// yeni bir reklam kodu geldiginde GecisReklamGoster fonksiyonu uzerinden isteyelim.

        string gecisKimlik = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

        if (gecisAdmob != null)
        {
            gecisAdmob.Destroy();
        }

        gecisAdmob = new InterstitialAd(gecisKimlik);
        AdRequest istek = new AdRequest.Builder().Build();
        gecisAdmob.LoadAd(istek);
    }

    public static void GecisReklamGoster(bool hemenMi)
    {
        if (gecisAdmob.IsLoaded())
        {
            if (PlayerPrefs.GetInt("bblmadm", 1) == 2 || hemenMi)
            {
                if (hemenMi)
                {
                    // An immediate show leaves "bblmadm" unchanged, so the skip/show alternation
                    // keeps its place.
                    Genel.odulReklamMi=true;
                }
                else
                {
                    PlayerPrefs.SetInt("bblmadm", 1);

                }

                // The shown ad is left open; GecisReklam gets a new one without destroying it.
                gecisAdmob.Show(); 
                gecisAdmob = null;

                GecisReklam(); // yeni bir reklam getir.
            }
            else
            {
                PlayerPrefs.SetInt("bblmadm", 2);
            }
        }
        else
        {
            PlayerPrefs.SetInt("bblmadm", 2);
        }
    }
}
