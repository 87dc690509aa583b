// Stand-in for the mobile ad SDK (not the SDK itself): there is no ad network. An ad loads
// whenever the phone has a network; showing one prints it and counts it, and a banner prints when
// it loads and shows.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class InterstitialAd
    {
        public static int gosterilenSayisi;
        readonly string kimlik;
        bool yuklu;

        public InterstitialAd(string adUnitId) => kimlik = adUnitId;
        public void LoadAd(AdRequest request) => yuklu = Application.internetReachability != NetworkReachability.NotReachable;
        public bool IsLoaded() => yuklu;

        public void Show()
        {
            if (!yuklu) return;
            gosterilenSayisi++;
            Console.WriteLine("[Reklam] gecis reklami gosterildi: " + kimlik);
            yuklu = false;
        }

        public void Destroy() => yuklu = false;
    }

    public class BannerView
    {
        public bool yuklu { get; private set; }
        readonly string kimlik;
        readonly AdPosition konum;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { kimlik = adUnitId; konum = position; }

        /// <summary>A loaded banner shows at once, as the SDK's does; it is printed.</summary>
        public void LoadAd(AdRequest request)
        {
            yuklu = Application.internetReachability != NetworkReachability.NotReachable;
            if (yuklu) Console.WriteLine("[Reklam] banner yuklendi, gosteriliyor (" + konum + "): " + kimlik);
        }
        public void Destroy() => yuklu = false;
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
