// The host's scenes: the engine's scene files are not written, so each scene's objects are built
// here in code, with the names, tags and components that the scripts look for. Art is blank.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Sahneler
{
    /// <summary>
    /// The index is the box's cins in Block: 0 to 4 are kutu0 to kutu4, 5 is topbonus and 10 is
    /// klonbonus. Each name is also the prefab's name and its tag.
    /// </summary>
    static readonly string[] kutuAdlari = { "kutu0", "kutu1", "kutu2", "kutu3", "kutu4", "topbonus", "sacintibonus", "tasbonus", "yataybonus", "dikeybonus", "klonbonus" };
    /// <summary>
    /// Each name becomes a root object with an Image and a DilSec in Ayarlar, so Konsol's bas
    /// command can find each button by this name.
    /// </summary>
    static readonly string[] dilButonlari = { "ingilizce", "turkce", "almanca", "fransizca", "italyanca", "ispanyolca", "endenozyaca", "macarca", "filipince", "portekizce", "bosnakca", "afrikanca" };
    // The size of each ball, in the order of TopSec's descriptions (Normal 30, Big 36, Small 24 ...).
    static readonly int[] topBoyutlari = { 30, 36, 30, 36, 30, 36, 30, 36, 30, 36, 30, 36, 24, 42, 24, 42, 24, 42, 20, 42, 20, 48, 20, 30, 20, 30, 16 };
    /// <summary>
    /// One blank sprite per size, made once for the class, so every build of every scene gives its
    /// balls the same Sprite objects; ball i gets the sprite named top followed by i.
    /// </summary>
    static readonly Sprite[] topResimleri = topBoyutlari.Select((b, i) => new Sprite { name = "top" + i }).ToArray();

    /// <summary>Registers the four scenes by build index.</summary>
    public static void Kur()
    {
        // Motor.Baslat loads build index 0 first. The other scenes are built only when
        // SceneManager.LoadScene asks for their index, and each load runs the builder again,
        // making fresh objects.
        Motor.SahneEkle(0, "menu", Menu);
        Motor.SahneEkle(1, "block", Block);
        Motor.SahneEkle(2, "toplar", Toplar);
        Motor.SahneEkle(3, "ayarlar", Ayarlar);
    }

    static GameObject Nesne(string ad, Transform ebeveyn, params Type[] bilesenler)
    {
        var go = new GameObject(ad);
        // A prefab parent makes the new object part of that prefab, because the Transform.parent
        // setter takes it out of the scene; a null parent leaves it at the root.
        go.transform.parent = ebeveyn;
        foreach (Type t in bilesenler)
            go.AddComponent(t);
        return go;
    }

    /// <summary>Every public field of the script that is still empty gets an object of its own,
    /// named after the field: a sprite for a GameObject, else the field's component.</summary>
    static T Doldur<T>(T betik, params string[] bos) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            bool nesneMi = f.FieldType == typeof(GameObject);
            // These fields are skipped: any field already set, any named in bos, and any whose
            // type is neither GameObject nor a Component type (arrays included). So fields
            // assigned before the call stay as they are.
            if (f.GetValue(betik) != null || bos.Contains(f.Name) || !nesneMi && !f.FieldType.IsSubclassOf(typeof(Component)))
                continue;
            GameObject go = Nesne(f.Name, betik.transform);
            // During a scene build AddComponent holds back Awake, so the scripts wake only after
            // every field is filled.
            f.SetValue(betik, nesneMi ? (object)go.AddComponent<SpriteRenderer>().gameObject : go.AddComponent(f.FieldType));
        }
        return betik;
    }

    static GameObject Yazi(string ad, int kelimeNo)
    {
        GameObject go = Nesne(ad, null, typeof(Text), typeof(DilYaz));
        // This is set after AddComponent but before DilYaz wakes, since Awake is sent only once
        // the builder returns.
        go.GetComponent<DilYaz>().kelimeNo = kelimeNo;
        return go;
    }

    /// <summary>The 27 balls, as prefabs or, under the shop's content, as scene objects 160 apart.</summary>
    static GameObject[] Toplar(Transform icerik) => topBoyutlari.Select((boyut, i) =>
    {
        // With no content, each ball is a prefab kept outside the scene for Instantiate; with the
        // shop's content, it is a child of it in the scene.
        GameObject top = icerik == null ? Motor.Prefab("top" + i) : Nesne("top" + i, icerik);
        top.AddComponent<SpriteRenderer>().sprite = topResimleri[i];
        top.transform.localScale = new Vector3(boyut, boyut, 1);
        // For example, ball 13 sits at (2080, 0) and is scaled to 42 × 42.
        top.transform.position = new Vector3(i * 160, 0, 0);
        return top;
    }).ToArray();

    /// <summary>What every scene has: the camera and Genel with all its fields.</summary>
    static Genel Ortak(bool menuMu)
    {
        Nesne("Main Camera", null, typeof(Camera), typeof(KameraAyar));
        var genel = Nesne("Genel", null, typeof(Genel)).GetComponent<Genel>();
        genel.goTopCesit = Toplar(null);
        // Only the menu fills the six best and save text fields; in the other scenes they stay
        // null.
        if (menuMu)
            Doldur(genel);
        else
            Doldur(genel, "txBest7", "txBest9", "txBest11", "txSave7", "txSave9", "txSave11");
        // Doldur made goTas as a sprite object; here it also gets a TextMesh.
        genel.goTas.AddComponent<TextMesh>();
        return genel;
    }

    static void Menu()
    {
        Ortak(true).goSecTop.AddComponent<Hareket>().yontem = 5;
        Nesne("AdmobReklam", null, typeof(AdmobReklam));
        Nesne("reklamYasak", null, typeof(Text), typeof(ReklamSayac));
        Nesne("Paylas", null, typeof(Paylas));
        Yazi("txDil", 0);
        Yazi("txDilUst", 0);
        Yazi("txDilAlt", 0);
        Yazi("txRekor", 4);
        Yazi("txKayit", 3);
        Yazi("txToplamPuan", 7);
        Yazi("txHediye", 9).AddComponent<Hareket>().yontem = 2;
        Nesne("oynaIsareti", null, typeof(SpriteRenderer), typeof(Hareket)).GetComponent<Hareket>().yontem = 13;
    }

    static void Ayarlar()
    {
        Ortak(false);
        foreach (string ad in dilButonlari)
            Nesne(ad, null, typeof(Image), typeof(DilSec));
        Yazi("txDil", 0);
        Yazi("txAtisYontemi", 1);
        Yazi("txSes", 2);
        Yazi("txTitresim", 5);
    }

    static void Toplar()
    {
        Ortak(false);
        var topSec = Nesne("TopSec", null, typeof(TopSec)).GetComponent<TopSec>();
        topSec.goContent = Nesne("goContent", topSec.transform);
        // Both fields are set before Doldur, so it leaves them alone and fills only TopSec's other
        // fields.
        topSec.goTopListe = Toplar(topSec.goContent.transform);
        Doldur(topSec);
    }

    static void Block()
    {
        Ortak(false);
        var oyun = Nesne("Oyun", null, typeof(Oyun)).GetComponent<Oyun>();
        GameObject top = Motor.Prefab("top");
        top.tag = "toptag";
        top.AddComponent<SpriteRenderer>();
        top.AddComponent<Rigidbody2D>();
        top.AddComponent<Collider2D>();
        top.AddComponent<Topsc>();
        GameObject simsek = Motor.Prefab("simsek");
        simsek.tag = "simsek";
        simsek.AddComponent<SpriteRenderer>();
        simsek.AddComponent<Collider2D>().isTrigger = true;
        simsek.AddComponent<Simsek>();
        oyun.pTop = top;
        // In the order of Hedef's cins. The ball bonus is met by a collision, the others are triggers.
        oyun.prefKutular = kutuAdlari.Select((ad, cins) =>
        {
            GameObject kutu = Motor.Prefab(ad);
            kutu.tag = ad;
            kutu.AddComponent<SpriteRenderer>();
            // For example, cins 5 (topbonus) gives false and cins 6 (sacintibonus) gives true.
            // Motor sends OnTriggerEnter2D when either side is a trigger.
            kutu.AddComponent<Collider2D>().isTrigger = cins > 5;
            kutu.AddComponent<ParticleSystem>();
            var hedef = kutu.AddComponent<Hedef>();
            // The text child joins the box prefab through its parent, so Instantiate copies it and
            // points hedef.yazi at the copy.
            hedef.yazi = Nesne("yazi", kutu.transform, typeof(TextMesh)).GetComponent<TextMesh>();
            // Cins 5 and 10 use the ball prefab, and 8 and 9 use the lightning prefab. These lie
            // outside the box, so every copied box still points at the shared prefab; the other
            // boxes get their own child sprite.
            hedef.goGo = cins == 5 || cins == 10 ? top : cins == 8 || cins == 9 ? simsek : Nesne("goGo", kutu.transform, typeof(SpriteRenderer));
            return kutu;
        }).ToArray();
        Doldur(oyun);
        oyun.goIkaz.AddComponent<Hareket>().yontem = 4;
        oyun.goMaskot.tag = "maskot";
        oyun.goMaskot.AddComponent<Collider2D>().isTrigger = true;
        oyun.goMaskot.transform.position = Oyun.atis_mevkii;
        oyun.goIlkDokun.AddComponent<LineRenderer>();
        oyun.goPanelPause.AddComponent<Image>();
        foreach (GameObject go in new[] { oyun.goMasText, oyun.txScore, oyun.txBest })
            go.AddComponent<TextMesh>();
        // As children of the pause panel, these hide with it, because activeInHierarchy follows
        // the parent.
        foreach (GameObject go in new[] { oyun.goPauseNesneler, oyun.goOdulNesneler, oyun.goAtisDevam })
            go.transform.parent = oyun.goPanelPause.transform;
        foreach (Component c in new Component[] { oyun.txObScore, oyun.txObBest, oyun.txmHediyeTas, oyun.tmxTPSay })
            c.transform.parent = oyun.goPanelOyunBitti.transform;
        // The assignment runs right to left: psOdul's object moves first, then tmxOdul's, both
        // under goOdulNesneler, which sits under the pause panel.
        oyun.tmxOdul.transform.parent = oyun.psOdul.transform.parent = oyun.goOdulNesneler.transform;
        Nesne("superEl", oyun.goSuperBtn.transform, typeof(SpriteRenderer), typeof(Hareket)).GetComponent<Hareket>().yontem = 3;
        oyun.goReklamYasak.AddComponent<ReklamSayac>();
        foreach (string ad in new[] { "solKenar", "sagKenar", "ustKenar", "altKenar" })
            Nesne(ad, null, typeof(Collider2D)).tag = ad == "altKenar" ? "altkenar" : "kenar";
        Nesne("AdmobReklam", null, typeof(AdmobReklam));
    }
}
