/*
 * These tests check the game's rules through the Oyuncu helpers. Each test starts from a fresh
 * install, optionally writes PlayerPrefs keys or Genel fields, then drives the game with Baslat,
 * Oyna7 and K commands. K runs frames, touches and button presses. The tests then assert on Genel
 * statics, PlayerPrefs and scene objects.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class KurallarTests : Oyuncu
{
    [Fact]
    public void Kayit_KontrolDegeriIlkKurulumCezaVeCihazDili()
    {
        // The device language is set before Baslat, so the first run takes code 7 from it into
        // both secDil and bblmdil, and starts with 100 stones.
        Application.systemLanguage = SystemLanguage.Hungarian;
        Baslat();
        Assert.Equal((100, 7, 7), (Genel.tas_sayisi, Genel.secDil, PlayerPrefs.GetInt("bblmdil")));

        (Genel.rekor9, Genel.toplam_puan, Genel.tas_sayisi) = (50, 60, 77);
        Genel.Kaydet(false);
        // The check value is (value*2+1983)*2, the same formula Kayit uses; for rekor9 = 50 that
        // is (100+1983)*2 = 4166.
        Assert.Equal(4166, PlayerPrefs.GetInt("bblm9rs"));
        Genel.KayitAc(false);
        Assert.Equal((50, 77, 60), (Genel.rekor9, Genel.tas_sayisi, Genel.toplam_puan));
        // These three values are written without matching check values, so KayitAc rejects them
        // and zeroes all three fields.
        PlayerPrefs.SetInt("bblm9rr", 51);
        PlayerPrefs.SetInt("bblmtas", 78);
        PlayerPrefs.SetInt("bblmtpn", 70);
        Genel.KayitAc(false);
        Assert.Equal((0, 0, 0), (Genel.rekor9, Genel.tas_sayisi, Genel.toplam_puan));

        // The saved total of 500 is valid and above the in-memory 400, so Kaydet leaves both
        // bblmtpn and the earlier bblmtas of 78 untouched.
        Kayit("bblmtpn", "bblmtps", 500);
        (Genel.toplam_puan, Genel.tas_sayisi) = (400, 5);
        Genel.Kaydet(false);
        Assert.Equal((500, 78), (PlayerPrefs.GetInt("bblmtpn"), PlayerPrefs.GetInt("bblmtas")));

        (Genel.toplam_puan, Genel.tas_sayisi) = (500, 15);
        Genel.Kaydet(false);
        // With bblmxx set, KayitAc takes 10 stones off the saved 15 and clears the flag. The next
        // load keeps 5, so the reduced count was saved. A second flag with only 5 stones left
        // yields 0, not a negative count.
        PlayerPrefs.SetInt("bblmxx", 1);
        Genel.KayitAc(false);
        Assert.Equal((5, 0), (Genel.tas_sayisi, PlayerPrefs.GetInt("bblmxx")));
        Genel.KayitAc(false);
        Assert.Equal(5, Genel.tas_sayisi);
        PlayerPrefs.SetInt("bblmxx", 1);
        Genel.KayitAc(false);
        Assert.Equal(0, Genel.tas_sayisi);
    }

    [Fact]
    public void DiziReset_Kodlari()
    {
        // Each reset is checked against the state the earlier calls left. So the asserts show only
        // which array each code adds: 91 ekranK9, 92 gerialK9, 1 ekranK_gecici, 0 ekranK7. A
        // cleared cell reads -1.
        int[][,] diziler = { Genel.ekranK_gecici, Genel.ekranK9, Genel.gerialK9, Genel.ekranK7 };
        int[] Hucreler() => diziler.Select(d => d[3, 4]).ToArray();
        foreach (int[,] d in diziler)
            d[3, 4] = 5;
        Genel.DiziReset(91);
        Assert.Equal(new[] { 5, -1, 5, 5 }, Hucreler());
        Genel.DiziReset(92);
        Assert.Equal(new[] { 5, -1, -1, 5 }, Hucreler());
        Genel.DiziReset(1);
        Assert.Equal(new[] { -1, -1, -1, 5 }, Hucreler());
        Genel.DiziReset(0);
        Assert.Equal(new[] { -1, -1, -1, -1 }, Hucreler());
    }

    [Fact]
    public void GecisReklami_IkideBirVeOdulSadeceUzunAyrilikta()
    {
        Baslat();
        (int, int) Durum() => (InterstitialAd.gosterilenSayisi, PlayerPrefs.GetInt("bblmadm"));
        // With bblmadm at 2, a call without the reward flag shows nothing. The next such call
        // shows the ad and sets the counter back to 1. A call with the flag shows the ad at once
        // and reloads it.
        AdmobReklam.GecisReklamGoster(false);
        Assert.Equal((0, 2), Durum());
        AdmobReklam.GecisReklamGoster(false);
        Assert.Equal((1, 1), Durum());
        AdmobReklam.GecisReklamGoster(true);
        Assert.Equal((2, 1), Durum());
        Assert.True(Genel.odulReklamMi && AdmobReklam.gecisAdmob.IsLoaded());

        // A brief focus loss grants no stones and drops the pending reward.
        K("odak kayip", "odak geri");
        Assert.Equal(100, Genel.tas_sayisi);
        Assert.False(Genel.odulReklamMi);

        // Offline, the reload fails, so the rewarded call shows nothing and the counter steps to
        // 2.
        Application.internetReachability = NetworkReachability.NotReachable;
        AdmobReklam.GecisReklam();
        AdmobReklam.GecisReklamGoster(true);
        Assert.Equal((2, 2), Durum());
    }

    [Fact]
    public void ToplamPuan_SaymaAdimlariVeKutular()
    {
        Baslat();
        (Genel.toplam_puan, Genel.tpSay, Oyun.saykil) = (12345678, 250, 2.1f);
        PlayerPrefs.SetInt("bblmadm", 2);
        K("kare 1");
        Assert.Equal((12345789, 139), (Genel.toplam_puan, Genel.tpSay));
        Assert.Equal(new[] { "12M", "345K", "789" }, new[] { "txMkare", "txKkare", "txUcgen" }.Select(Yazi));
        Assert.Equal((440, 340), (Bul("txMkare").GetComponent<TextMesh>().fontSize, Bul("txKkare").GetComponent<TextMesh>().fontSize));
        Assert.Equal(0, InterstitialAd.gosterilenSayisi);

        (Genel.tpSay, Oyun.saykil) = (1, 2.2f);
        K("kare 1");
        Assert.Equal((0, 1, 12345790), (Genel.tpSay, InterstitialAd.gosterilenSayisi, PlayerPrefs.GetInt("bblmtpn")));
        Genel.toplam_puan = 123456789;
        K("kare 1");
        // A three-digit million part is broken onto two lines.
        Assert.Equal("123\nM", Yazi("txMkare"));
    }

    [Fact]
    public void Hedef_RenkBantlari()
    {
        // Cell values are hits*100+kind, so these boxes have 1, 31, 61, 106 and 200 hits, each
        // expected in its own colour band.
        Tahta(50, 1, (1, 6, 100), (2, 6, 3100), (3, 6, 6100), (4, 6, 10600), (5, 6, 20000));
        Oyna7();
        K("kare 60");
        Assert.Equal(new[] { new Color32(0, 255, 255, 160), new Color32(112, 255, 0, 160), new Color32(255, 165, 0, 160), new Color32(153, 0, 102, 160), new Color32(68, 0, 187, 160) },
            Enumerable.Range(1, 5).Select(s => (Color32)Kutu(s, 6).GetComponent<SpriteRenderer>().color));
    }

    [Fact]
    public void Hedef_KayitHucresiVeKullanilanBonus()
    {
        Tahta(3, 1, (4, 5, 503), (2, 5, 9908), (5, 5, 9907));
        Oyna7();
        At();
        // After the turn, the kept cells sit one row lower, at index 4 and key bblm7e4k4. The cell
        // at column 2, treated as the used bonus, ends empty.
        K("temas top(Clone) yataybonus(Clone)", "kare 150");
        Assert.Equal((503, 9907, -1), (Genel.ekranK7[4, 4], Genel.ekranK7[5, 4], Genel.ekranK7[2, 4]));
        Assert.Equal(503, PlayerPrefs.GetInt("bblm7e4k4"));
    }

    [Fact]
    public void Hedef_BuyukKutuArkaArkayaGelmez()
    {
        Tahta(45, 1);
        PlayerPrefs.SetInt("bblmst", 26);
        Oyna7();
        Oyun oyun = Bul("Oyun").GetComponent<Oyun>();
        for (int i = 0; i < 200; i++)
            oyun.KutuOlustur(0, new Vector2(-468, 588));
        K("kare 1");
        bool[] buyuk = Hedefler.Select(h => int.Parse(h.yazi.text) > 45).ToArray();
        Assert.Contains(true, buyuk);
        // Big boxes are those above level 45; they may appear, but never twice in a row in
        // Hedefler order.
        Assert.DoesNotContain(true, buyuk.Zip(buyuk.Skip(1), (a, b) => a && b));
    }

    [Fact]
    public void Topsc_HizTakilmaKenarDuraklatVeMukemmelEsigi()
    {
        Tahta(3, 1, onIkiKutu);
        Oyna7();
        GameObject top = At();
        Rigidbody2D govde = top.GetComponent<Rigidbody2D>();
        string tasi = "tasi #" + top.GetInstanceID() + " ";
        // Each step scales a slow ball by 1.05 and a fast one by 0.95. A nearly vertical ball gets
        // its x raised from 5 to 12.
        foreach (var (once, sonra, x) in new[] { (new Vector2(300, 400), "(315, 420)", 1), (new Vector2(1800, 2400), "(1710, 2280)", 2), (new Vector2(5, 1450), "(12, 1450)", 3) })
        {
            govde.velocity = once;
            K(tasi + x + " 0");
            Assert.Equal(sonra, govde.velocity.ToString());
        }

        // After fifteen left-edge contacts the speed is unchanged. One right-edge contact then
        // drops y from 1000 to 936.
        govde.velocity = new Vector2(1000, 1000);
        for (int i = 0; i < 15; i++)
            Motor.Temas(top, Bul("solKenar"));
        K(tasi + "4 0");
        Assert.Equal(new Vector2(1000, 1000), govde.velocity);
        Motor.Temas(top, Bul("sagKenar"));
        K(tasi + "5 0");
        Assert.Equal(new Vector2(1000, 936), govde.velocity);

        K("bas Oyun PauseButon", "kare 1");
        Assert.Equal(Vector2.zero, govde.velocity);
        // Pause zeroes the speed. Play restores (1000,936), and the next step scales it by 1.05 to
        // (1050, 982.8).
        K("bas Oyun PlayButon", tasi + "6 0");
        Assert.Equal("(1050, 982.8)", govde.velocity.ToString());

        // Hitting 11 of the 12 blocks grants no stones. The ball is removed on the 16th frame and
        // the game returns to state 1.
        foreach (Hedef h in Hedefler.Skip(1))
            Motor.Temas(top, h.gameObject);
        int tas = Genel.tas_sayisi;
        K(tasi + "7 0", "kare 15");
        Assert.True(top != null);
        K("kare 1");
        Assert.True(top == null);
        Assert.Equal((tas, 1), (Genel.tas_sayisi, Oyun.oyun_durumu));
    }

    [Fact]
    public void ReklamSayac_GeriSayim()
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        // One frame after 126 the label shows 2:05. A negative count shrinks the label, and a
        // failed offline reload empties it and restores its scale.
        Genel.reklamTimeSay = 126;
        K("kare 1");
        Assert.Equal("2:05", Yazi("reklamYasak"));
        Genel.reklamTimeSay = -5;
        K("kare 1");
        Assert.Equal(0.000009f, Bul("reklamYasak").transform.localScale.y);
        Application.internetReachability = NetworkReachability.NotReachable;
        AdmobReklam.GecisReklam();
        K("kare 1");
        Assert.Equal(("", 1f), (Yazi("reklamYasak"), Bul("reklamYasak").transform.localScale.y));
    }
}
