/*
 * Plays the game through scripted input and checks scene names, UI texts, static game fields and
 * saved PlayerPrefs values. Each test seeds saved data with Kayit, Tahta or PlayerPrefs.SetInt,
 * then starts with Baslat or Oyna7. It then feeds K commands such as "bas" presses, "kare" frame
 * steps, "dokun"/"surukle"/"birak" touches, "temas" contacts and "odak" focus changes, and reads
 * the results back through Yazi, Gorunur, Bul, Kutu and Hedefler. Seeding comes before the start
 * call because the first screens already show the saved values. Static fields such as Oyun.seviye
 * and Genel.tas_sayisi keep their values across scene changes within one test.
 */
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of ../shared/JOBS.md, played through the example host.</summary>
public class IslerTests : Oyuncu
{
    /// <summary>
    /// Read again on every access, so each assert sees the scene after the latest K step.
    /// </summary>
    static string Sahne => SceneManager.GetActiveScene().name;

    [Fact]
    public void Is01_MenuKaydiGosterir()
    {
        // With nothing saved, total score is zero: txKkare shows its label and goMkare stays
        // hidden.
        Baslat();
        Assert.Equal("menu", Sahne);
        Assert.Equal("100", Yazi("goTas"));
        Assert.Equal("TOTAL\nSCORE", Yazi("txKkare"));
        Assert.False(Gorunur("goMkare"));

        // Tahta(5, 3) saves level 5, and the menu's txSave7 reads one less, 4; Is14 shows the same
        // rule with level 2 read as 1.
        Sifirla();
        Kayit("bblm7rr", "bblm7rs", 12);
        Kayit("bblmtpn", "bblmtps", 1234567);
        Kayit("bblmtas", "bblmtss", 55);
        Tahta(5, 3);
        Baslat();
        Assert.Equal(new[] { "12", "0", "4", "0", "55" }, new[] { "txBest7", "txBest9", "txSave7", "txSave9", "goTas" }.Select(Yazi));
        Assert.True(Gorunur("goMkare"));
        // A total of 1234567 is split into three groups: millions as 1M, thousands as 234K and the
        // remainder as 567.
        Assert.Equal(new[] { "1M", "234K", "567" }, new[] { "txMkare", "txKkare", "txUcgen" }.Select(Yazi));
    }

    [Fact]
    public void Is02_OyunBaslarVeKayitliTahtaSurer()
    {
        Baslat();
        // The first start without bbilkac set leads to the ayarlar scene, and AtisYontemiButon 0
        // there goes on into block.
        K("bas Genel OyunaBasla7");
        Assert.Equal("ayarlar", Sahne);
        K("bas Genel AtisYontemiButon 0", "kare 40");
        Assert.Equal("block", Sahne);
        Assert.Equal("7x", Yazi("txBoyut"));
        Assert.NotEmpty(Hedefler);
        // Each new row of targets appears at y 588.
        Assert.All(Hedefler, h => Assert.Equal(588, h.transform.position.y));

        K("bas Oyun MenuButon");
        // In each (column, row, value) triple, the hundreds of the value show as the box count:
        // 301 shows 3. Level 4 shows a score of 3, one less than the level.
        Tahta(4, 2, (2, 3, 301));
        K("bas Genel OyunaBasla7", "kare 60");
        Assert.Equal("block", Sahne);
        Assert.Equal(4, Oyun.seviye);
        Assert.Equal("3", Kutu(2, 3).GetComponent<Hedef>().yazi.text);
        Assert.Equal("3", Yazi("txScore"));
    }

    [Fact]
    public void Is03_AtisYontemiSecilir()
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        K("bas Genel Ayarlar", "bas Genel AtisYontemiButon 2");
        Assert.Equal("menu", Sahne);
        Assert.Equal(2, Oyun.atis_yontemi);
        // The chosen method is written straight to bblmaty, not only kept in Oyun.atis_yontemi.
        Assert.Equal(2, PlayerPrefs.GetInt("bblmaty"));

        // Under method 2, dragging shows goIlkDokun as a line narrowing from 75 to 1.
        K("bas Genel OyunaBasla7", "kare 40", "dokun 540 600", "surukle 600 900");
        LineRenderer cizgi = Bul("goIlkDokun").GetComponent<LineRenderer>();
        Assert.True(Gorunur("goIlkDokun"));
        Assert.Equal((75f, 1f), (cizgi.startWidth, cizgi.endWidth));
        Assert.Equal(new Vector3(60, -60, 0), cizgi.GetPosition(1));
    }

    [Fact]
    public void Is04_NisanAlinirVeToplarBirerBirerCikar()
    {
        Tahta(3, 3, (4, 6, 501));
        Oyna7();
        // A sideways drag shows the aim line and the mascot's eyes; the left eye copies the aim
        // line's angle exactly.
        K("dokun 540 1400", "surukle 900 1400");
        float aci = Bul("goHat").transform.eulerAngles.z;
        Assert.True(Gorunur("goHat") && Gorunur("goMasGozSag"));
        Assert.True(aci < -10);
        Assert.Equal(aci, Bul("goMasGozSol").transform.eulerAngles.z);

        K("birak");
        // Each "kare 4" releases one more ball, so with the three balls from Tahta(3, 3) the
        // counts run 1, 2, 3. The first ball moves right, following the drag.
        Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, 3).Select(i => { K("kare 4"); return Hepsi("top(Clone)").Length; }));
        Assert.True(Bul("top(Clone)").GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void Is05_AtisBitinceSiraIlerler()
    {
        Oyna7();
        Hedef ilk = Hedefler[0];
        At();
        // Moving the ball to (200, -520) and waiting ends the turn. The level and score rise,
        // rekor7 follows, the board is written to PlayerPrefs, and the next shot starts at x 200
        // with the mascot moved there.
        K("tasi top(Clone) 200 -520", "kare 150");
        Assert.Equal(2, Oyun.seviye);
        Assert.Equal("1", Yazi("txScore"));
        Assert.Equal(1, Genel.rekor7);
        // One turn moves the old row down from 588 to 432, a step of 156, and a new row appears at
        // 588.
        Assert.Equal(432, ilk.transform.position.y);
        Assert.Contains(Hedefler, h => h.transform.position.y == 588);
        Assert.Equal(2, PlayerPrefs.GetInt("bblm7e0k0"));
        Assert.Equal(200, Oyun.atis_mevkii.x);
        Assert.InRange(Bul("goMaskot").transform.position.x, 199, 201);
    }

    [Fact]
    public void Is06_KutuKirilir()
    {
        // bblmtit 0 lets the break below vibrate; after vibration is switched off, Is15 finds 1
        // stored there.
        PlayerPrefs.SetInt("bblmtit", 0);
        Tahta(3, 1, (4, 6, 201), (2, 6, 301));
        Oyna7();
        GameObject kutu = Kutu(4, 6);
        At();
        // A box seeded with 201 shows 2; one contact drops it to 1 after a frame. The second
        // contact breaks it: the text empties, particles play, the collider is removed, a sesPatla
        // source plays and the vibration count grows.
        K("temas top(Clone) #" + kutu.GetInstanceID());
        Assert.Equal(255, ((Color32)kutu.GetComponent<SpriteRenderer>().color).a);
        K("kare 1");
        Assert.Equal("1", kutu.GetComponent<Hedef>().yazi.text);
        int titresim = Titresimler;
        K("temas top(Clone) #" + kutu.GetInstanceID(), "kare 1");
        Assert.Equal("", kutu.GetComponent<Hedef>().yazi.text);
        Assert.True(kutu.GetComponent<ParticleSystem>().isPlaying);
        Assert.Null(kutu.GetComponent<Collider2D>());
        Assert.Contains(Genel.sesPatla, s => s.isPlaying);
        Assert.True(Titresimler > titresim);

        // A goGo object from prefKutular[8] touching the 301 box counts as one hit, so 3 becomes
        // 2.
        GameObject simsek = Object.Instantiate(Bul("Oyun").GetComponent<Oyun>().prefKutular[8].GetComponent<Hedef>().goGo);
        Motor.Temas(simsek, Kutu(2, 6));
        K("kare 2");
        Assert.Equal("2", Kutu(2, 6).GetComponent<Hedef>().yazi.text);
    }

    [Fact]
    public void Is07_Bonuslar()
    {
        // Six bonus boxes, one per value from 9905 to 9910. Each "temas #id name" makes the shot
        // ball touch the named bonus.
        Tahta(3, 1, (1, 6, 9905), (2, 6, 9906), (3, 6, 9907), (4, 6, 9908), (5, 6, 9909), (6, 6, 9910));
        Oyna7();
        GameObject top = At();
        string t = "temas #" + top.GetInstanceID() + " ";
        int tas = Genel.tas_sayisi;

        K(t + "topbonus(Clone)");
        Assert.Equal(2, Oyun.top_sayisi);
        Assert.Equal(2, Hepsi("top(Clone)").Length);
        K(t + "tasbonus(Clone)");
        Assert.Equal(tas + 1, Genel.tas_sayisi);
        K(t + "sacintibonus(Clone)");
        // The sacinti bonus moves to the ball's position and sends the ball upward.
        Assert.Equal(Bul("sacintibonus(Clone)").transform.position, top.transform.position);
        Assert.True(top.GetComponent<Rigidbody2D>().velocity.y > 0);
        K(t + "klonbonus(Clone)");
        Assert.Equal(1, Oyun.hareketli_klonTopSay);
        Assert.Contains(Hepsi("top(Clone)"), n => n.GetComponent<SpriteRenderer>().color == new Color32(100, 250, 150, 240));
        K(t + "yataybonus(Clone)");
        Assert.Equal(0, Bul("simsek(Clone)").transform.eulerAngles.z);
        // The three frames let the horizontal simsek expire, as Is23 shows one gone after three
        // frames, so Bul finds the vertical one at 90 degrees.
        K("kare 3", t + "dikeybonus(Clone)");
        Assert.Equal(90, Bul("simsek(Clone)").transform.eulerAngles.z);
    }

    [Fact]
    public void Is08_MukemmelAtisOdulu()
    {
        Tahta(3, 1, onIkiKutu);
        Oyna7();
        GameObject top = At();
        // Touching every target in one shot clears the board. The tas count is read after one
        // frame, so the later rise of 10 comes only from the reward.
        foreach (Hedef h in Hedefler)
            Motor.Temas(top, h.gameObject);
        K("kare 1");
        int tas = Genel.tas_sayisi;
        K("kare 30");
        Assert.Equal(tas + 10, Genel.tas_sayisi);
        Assert.Equal(2, Oyun.oyun_durumu);
        Assert.True(Gorunur("goOdulNesneler"));
        Assert.True(Bul("psOdul").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void Is09_OyunBiter()
    {
        // At level 20, a box in row 1 ends the game after one shot. The gift shown and added, 2,
        // matches the seeded bblmadm.
        Tahta(20, 1, (4, 1, 5001));
        PlayerPrefs.SetInt("bblmadm", 2);
        Oyna7();
        int tas = Genel.tas_sayisi;
        At();
        K("kare 80");
        Assert.Equal(3, Oyun.oyun_durumu);
        Assert.True(Gorunur("goPanelOyunBitti"));
        Assert.Equal(new[] { "20", "20", "2" }, new[] { "txObScore", "txObBest", "txmHediyeTas" }.Select(Yazi));
        Assert.Equal(tas + 2, Genel.tas_sayisi);
        Assert.Equal(0, InterstitialAd.gosterilenSayisi);

        // After the panel's wait, the score is added to toplam_puan, saved under bblmtpn, and one
        // interstitial is shown.
        K("kare 400");
        Assert.Equal(0, Genel.tpSay);
        Assert.Equal(20, Genel.toplam_puan);
        Assert.Equal(20, PlayerPrefs.GetInt("bblmtpn"));
        Assert.Equal(1, InterstitialAd.gosterilenSayisi);
        K("bas Oyun PlayButon", "kare 20");
        Assert.Equal((1, 1), (Oyun.oyun_durumu, Oyun.seviye));
        Assert.False(Gorunur("goPanelOyunBitti"));
    }

    [Fact]
    public void Is10_DuraklatDevamMenuEscape()
    {
        Oyna7();
        K("bas Oyun PauseButon", "kare 1");
        Assert.Equal(2, Oyun.oyun_durumu);
        Assert.True(Gorunur("goPanelPause"));
        // PlayButon resumes, but the following esc pauses again. A second esc from the pause
        // leaves for the menu with state 4.
        K("bas Oyun PlayButon", "esc");
        Assert.Equal(2, Oyun.oyun_durumu);
        K("esc");
        Assert.Equal(("menu", 4), (Sahne, Oyun.oyun_durumu));

        K("bas Genel OyunaBasla7", "kare 60");
        At();
        int tas = Genel.tas_sayisi;
        // Leaving through the menu after a shot has started costs 10 tas.
        K("bas Oyun PauseButon", "bas Oyun MenuButon");
        Assert.Equal(("menu", tas - 10), (Sahne, Genel.tas_sayisi));
        // Esc in the ball shop returns to the menu; esc on the menu quits.
        K("bas Genel TopButon", "kare 1", "esc");
        Assert.Equal("menu", Sahne);
        K("esc");
        Assert.True(Application.cikildiMi);
    }

    [Fact]
    public void Is11_Hizlandir()
    {
        Oyna7();
        At();
        K("kare 1");
        Assert.True(Gorunur("goHizBtn"));
        K("bas Oyun HizButon");
        // The speed button sets timeScale to 1.6, and it is back at 1 within 40 frames.
        Assert.Equal(1.6f, Time.timeScale);
        K("kare 40");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Is12_SuperMaskot()
    {
        Tahta(3, 1, (4, 1, 501), (3, 2, 501));
        Oyna7();
        K("kare 1");
        Assert.True(Gorunur("goSuperBtn"));
        // Starting from 100 tas, the super mascot costs 50. It rises above 700, breaks the 501 box
        // in row 1, leaves the box in row 2 at 5, and comes back to -510.
        K("bas Oyun SuperButon");
        Assert.Equal(50, Genel.tas_sayisi);
        float enYuksek = Enumerable.Range(0, 250).Max(i => { K("kare 1"); return Bul("goMaskot").transform.position.y; });
        Assert.True(enYuksek > 700);
        Assert.Equal(0, Oyun.superMaskotSay);
        Assert.Equal(-510, Bul("goMaskot").transform.position.y);
        Assert.Equal("", Kutu(4, 1).GetComponent<Hedef>().yazi.text);
        Assert.Equal("5", Kutu(3, 2).GetComponent<Hedef>().yazi.text);
        Assert.Equal("-75", Yazi("txSuperBtn"));
    }

    [Fact]
    public void Is13_GeriAl()
    {
        Tahta(3, 2, (4, 6, 501));
        // The seeded bblm7g entries make undo available. Undo costs 10 of 100 and restores level 2
        // with one ball, and the bblm7g3a5 value 401 comes back as a single box at (3, 5) showing
        // 4.
        PlayerPrefs.SetInt("bblm7g0a0", 2);
        PlayerPrefs.SetInt("bblm7g0a1", 1);
        PlayerPrefs.SetInt("bblm7g3a5", 401);
        Oyna7();
        Assert.True(Gorunur("goGeriAlBtn"));
        K("bas Oyun GeriAlButon", "kare 80");
        Assert.Equal(90, Genel.tas_sayisi);
        Assert.Equal((2, 1), (Oyun.seviye, Oyun.top_sayisi));
        Assert.Equal("4", Kutu(3, 5).GetComponent<Hedef>().yazi.text);
        Assert.Single(Hedefler);
    }

    /// <summary>
    /// Sorting name, position and text strings lets two boards compare equal whatever order the
    /// targets were found in.
    /// </summary>
    static string[] Tahtadakiler => Hedefler.Select(h => h.name + h.transform.position + h.yazi.text).OrderBy(s => s).ToArray();

    [Fact]
    public void Is14_KayitYenidenAcilinca()
    {
        Oyna7();
        At();
        K("kare 150");
        string[] tahta = Tahtadakiler;
        K("bas Oyun MenuButon", "bas Genel Kapat");
        Assert.True(Application.cikildiMi);
        // The prefs are saved before Sifirla, so the reopened game reads the board written during
        // play.
        PlayerPrefs.Save();

        Sifirla();
        Baslat();
        Assert.Equal(new[] { "1", "1", "100" }, new[] { "txSave7", "txBest7", "goTas" }.Select(Yazi));
        K("bas Genel OyunaBasla7", "kare 80");
        Assert.Equal(2, Oyun.seviye);
        Assert.Equal(tahta, Tahtadakiler);

        // Kayit writes bblmtas together with bblmtss. Rewriting only the bblmtas line in the file
        // to 500 makes the menu show 0.
        File.WriteAllLines(PlayerPrefs.Dosya, File.ReadAllLines(PlayerPrefs.Dosya).Select(s => s.StartsWith("bblmtas=") ? "bblmtas=500" : s));
        Sifirla();
        Baslat();
        Assert.Equal("0", Yazi("goTas"));
    }

    [Fact]
    public void Is15_SesVeTitresim()
    {
        Oyna7();
        // Sound off stops sesDugme and stores 1 in bblmss; turning it back on plays the button
        // sound again.
        K("bas Genel SesButonu");
        Assert.False(Genel.sesAcikMi);
        Assert.False(Genel.sesDugme.isPlaying);
        Assert.True(Gorunur("goSesKapali") && !Gorunur("goSesAcik"));
        Assert.Equal(1, PlayerPrefs.GetInt("bblmss"));
        K("bas Genel SesButonu");
        Assert.True(Genel.sesDugme.isPlaying);

        int titresim = Titresimler;
        // Turning vibration on vibrates once through vibrate(80). Turning it off and pressing
        // pause add no more vibrations.
        K("bas Genel TitresimButon");
        Assert.True(Gorunur("goTitrAcik"));
        Assert.Equal(titresim + 1, Titresimler);
        Assert.Contains("getSystemService.vibrate(80)", AndroidJavaObject.cagrilar);
        K("bas Genel TitresimButon", "bas Oyun PauseButon");
        Assert.Equal(titresim + 1, Titresimler);
        Assert.Equal(1, PlayerPrefs.GetInt("bblmtit"));
    }

    [Fact]
    public void Is16_Dil()
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        // Choosing turkce stores 1 in bblmdil and relabels texts. txDilAlt and txDilUst show the
        // neighbouring languages in the list.
        K("bas Genel DilBtn", "bas turkce DilSecButon", "kare 1");
        Assert.Equal("menu", Sahne);
        Assert.Equal(1, PlayerPrefs.GetInt("bblmdil"));
        Assert.Equal(new[] { "TÜRKÇE", "REKOR", "DEUTSCH", "ITALIANO" }, new[] { "txDil", "txRekor", "txDilAlt", "txDilUst" }.Select(Yazi));
        K("bas Genel DilBtn", "kare 1");
        // The selected language button takes (255, 100, 100, 220), and the others take (160, 80,
        // 160, 220).
        Assert.Equal(new Color32(255, 100, 100, 220), (Color32)Bul("turkce").GetComponent<Image>().color);
        Assert.Equal(new Color32(160, 80, 160, 220), (Color32)Bul("ingilizce").GetComponent<Image>().color);
        K("bas afrikanca DilSecButon", "kare 1");
        Assert.Equal(new[] { "AFRIKAANS", "ENGLISH", "DEUTSCH" }, new[] { "txDil", "txDilAlt", "txDilUst" }.Select(Yazi));
    }

    [Fact]
    public void Is17_TopDukkani()
    {
        Kayit("bblmtpn", "bblmtps", 5000);
        Kayit("bblmtas", "bblmtss", 200);
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        // Scrolling the content to -320 selects top2, priced at 150. Unlocking it from 200 tas
        // leaves 50.
        K("bas Genel TopButon", "kare 1", "tasi goContent -320 0");
        Assert.Equal(new[] { "1.5 mm", "Normal", "150" }, new[] { "txBoyut", "txAciklama", "txUcret" }.Select(Yazi));
        Assert.Equal("top2", Bul("goSeciliTop").GetComponent<SpriteRenderer>().sprite.name);
        K("bas TopSec KilitAc", "kare 1");
        Assert.Equal(50, Genel.tas_sayisi);
        Assert.True(Gorunur("goTopSecBtn"));

        K("tasi goContent -1920 0");
        // At -1920 the ball shows a 12K minimum in goMinK instead of a price. Pressing KilitAc at
        // -160 leaves the 50 tas unchanged.
        Assert.True(Gorunur("goMinK") && !Gorunur("goUcret"));
        Assert.Equal("12K", Yazi("txMinK"));
        K("tasi goContent -160 0", "bas TopSec KilitAc");
        Assert.Equal(50, Genel.tas_sayisi);

        K("bas TopSec GeriButon", "bas Genel TopButon", "kare 1", "tasi goContent -320 0");
        Assert.True(Gorunur("goTopSecBtn") && !Gorunur("goKilitAc"));
        K("bas TopSec TopSecButon");
        // Choosing the unlocked ball stores 2 in bblmst and returns to the menu. The next shot
        // then uses the top2 sprite.
        Assert.Equal(("menu", 2), (Sahne, PlayerPrefs.GetInt("bblmst")));
        K("bas Genel OyunaBasla7", "kare 60");
        Assert.Equal("top2", At().GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Is18_Reklamlar()
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        Assert.True(AdmobReklam.gecisAdmob.IsLoaded());
        // The ad button does nothing while reklamYasak counts down from 3:00. After 9100 frames it
        // shows the interstitial.
        Assert.Equal("3:00", Yazi("reklamYasak"));
        K("bas Genel ReklamButon");
        Assert.Equal(0, InterstitialAd.gosterilenSayisi);
        K("kare 9100", "bas Genel ReklamButon");
        Assert.Equal(1, InterstitialAd.gosterilenSayisi);
        // Returning from the ad adds 20 tas, to 120, and restarts the countdown. A second focus
        // cycle with no ad adds nothing.
        K("odak kayip", "bekle 5", "odak geri", "kare 1");
        Assert.Equal(120, Genel.tas_sayisi);
        Assert.Equal("2:59", Yazi("reklamYasak"));
        K("odak kayip", "bekle 5", "odak geri");
        Assert.Equal(120, Genel.tas_sayisi);

        K("bas Genel OyunaBasla7", "kare 5");
        Assert.True(AdmobReklam.bannerAdmob.yuklu);
    }

    [Fact]
    public void Is19_Paylas()
    {
        // Counts chooser launches among the recorded Android calls.
        int Paylasim() => AndroidJavaObject.cagrilar.Count(c => c.EndsWith(".startActivity(createChooser)"));
        PlayerPrefs.SetInt("bbilkac", 1);
        Baslat();
        // Sharing while focus is lost launches one chooser; a second press before focus returns
        // does not launch another.
        K("odak kayip", "bas Paylas PaylasButon", "kare 80");
        Assert.Equal(1, Paylasim());
        Assert.Contains(AndroidJavaObject.cagrilar, c => c.Contains(".putExtra(EXTRA_TEXT, "));
        K("bas Paylas PaylasButon", "kare 80");
        Assert.Equal(1, Paylasim());
        K("odak geri", "kare 1", "bas Paylas PaylasButon", "kare 80");
        Assert.Equal(2, Paylasim());
    }

    [Fact]
    public void Is20_BaglantilarVeKapat()
    {
        Baslat();
        // Each of the five link buttons opens a different address.
        K("bas Genel PlayStoreSayfam", "bas Genel RatePlayStore", "bas Genel FaceBookSayfam", "bas Genel InstagramSayfam", "bas Genel YouTubeVideo");
        Assert.Equal(5, Application.acilanAdresler.Distinct().Count());
        Assert.Equal("https://video.example/gameplay", Application.acilanAdresler.Last());
        Assert.False(Application.cikildiMi);
        K("bas Genel Kapat");
        Assert.True(Application.cikildiMi);
    }

    static Rect Kamera => Bul("Main Camera").GetComponent<Camera>().rect;

    [Fact]
    public void Is21_EkranaUyum()
    {
        // A 1080 by 2400 screen is letterboxed: a height of 0.8 gives 1920 rows for 1080 columns.
        // The 1440 by 1920 screen is pillarboxed: a width of 0.75 gives 1080 columns for 1920
        // rows. Both keep a 9:16 view.
        Screen.SetResolution(1080, 2400, true);
        Baslat();
        Assert.Equal("(x:0, y:0.1, width:1, height:0.8)", Kamera.ToString());
        Screen.SetResolution(1440, 1920, true);
        K("bas Genel Ayarlar", "kare 1");
        Assert.Equal("(x:0.125, y:0, width:0.75, height:1)", Kamera.ToString());
    }

    [Fact]
    public void Is22_UygulamadanCikis()
    {
        Oyna7();
        // Losing focus pauses play and sets timeScale to 0. Regaining focus restores the time
        // scale but keeps the pause panel up.
        K("odak kayip", "kare 1");
        Assert.Equal((2, 0f), (Oyun.oyun_durumu, Time.timeScale));
        K("odak geri", "kare 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Gorunur("goPanelPause"));
    }

    [Fact]
    public void Is23_AnimasyonlarVeSimsek()
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        Tahta(3, 1, (4, 1, 501));
        Baslat();
        Transform isaret = Bul("oynaIsareti").transform;
        K("kare 49");
        Assert.Equal(0.95f, isaret.localScale.x, 3);
        Assert.Equal(204, ((Color32)Bul("txHediye").GetComponent<Text>().color).a);
        // goSecTop turns 0.6 degrees per step.
        Assert.Equal(0.6f * 50, Bul("goSecTop").transform.eulerAngles.z, 3);
        // The bob peaks 0.7 * hiz above its start.
        K("kare 50");
        Assert.Equal(0.42f, isaret.position.y, 3);

        // The warning rocks 30 steps one way, then 30 back.
        K("bas Genel OyunaBasla7", "kare 41");
        Transform ikaz = Bul("goIkaz").transform;
        Assert.Equal(3f, ikaz.eulerAngles.z, 3);
        K("kare 30");
        Assert.Equal(0f, ikaz.eulerAngles.z, 3);
        // The simsek from prefKutular[9] widens by 15 per frame, from 215 to 230, flips each
        // frame, and is destroyed on the third.
        GameObject simsek = Object.Instantiate(Bul("Oyun").GetComponent<Oyun>().prefKutular[9].GetComponent<Hedef>().goGo);
        K("kare 1");
        Assert.Equal((215f, false), (simsek.transform.localScale.x, simsek.GetComponent<SpriteRenderer>().flipX));
        K("kare 1");
        Assert.Equal((230f, true), (simsek.transform.localScale.x, simsek.GetComponent<SpriteRenderer>().flipX));
        K("kare 1");
        Assert.True(simsek == null);
    }
}
