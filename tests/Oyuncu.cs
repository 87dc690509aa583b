using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example host does: each test starts on a new install, with the game's
/// static state at its first values, an empty save and a seeded Random.
/// </summary>
public abstract class Oyuncu
{
    static readonly Dictionary<FieldInfo, object> ilkDegerler = new[] { typeof(Genel), typeof(Oyun), typeof(AdmobReklam) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .ToDictionary(f => f, f => Kopya(f.GetValue(null)));

    static object Kopya(object o) => o is Array a ? a.Clone() : o;

    protected Oyuncu()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "bloklar-testler");
        Directory.CreateDirectory(Application.persistentDataPath);
        File.Delete(PlayerPrefs.Dosya);
        Sifirla();
    }

    /// <summary>As a restarted program: first values, the save read again from its file.</summary>
    protected static void Sifirla()
    {
        foreach (var (alan, deger) in ilkDegerler)
            alan.SetValue(null, Kopya(deger));
        Motor.Sifirla();
        UnityEngine.Random.InitState(7);
        Sahneler.Kur();
    }

    protected static void Baslat()
    {
        Motor.Baslat();
        Assert.Empty(Debug.hatalar);
    }

    protected static void K(params string[] komutlar)
    {
        foreach (string komut in komutlar)
            Konsol.Calistir(komut);
        Assert.Empty(Debug.hatalar);
    }

    protected static GameObject Bul(string ad) => Konsol.Bul(ad);
    protected static bool Gorunur(string ad) => Motor.Nesneler.Any(n => n.name == ad && n.activeInHierarchy);
    protected static string Yazi(string ad) => Bul(ad).GetComponent<Text>()?.text ?? Bul(ad).GetComponent<TextMesh>().text;
    protected static GameObject[] Hepsi(string ad) => Motor.Nesneler.Where(n => n.name == ad).ToArray();

    /// <summary>A value with its check value, as Genel.Kaydet writes it.</summary>
    protected static void Kayit(string anahtar, string kontrol, int deger)
    {
        PlayerPrefs.SetInt(anahtar, deger);
        PlayerPrefs.SetInt(kontrol, (deger * 2 + 1983) * 2);
    }

    /// <summary>A saved 7x7 board at a level with its balls; cells are (column, row, can*100+cins).</summary>
    protected static void Tahta(int seviye, int toplar, params (int sutun, int satir, int deger)[] hucreler)
    {
        PlayerPrefs.SetInt("bblm7e0k0", seviye);
        PlayerPrefs.SetInt("bblm7e0k1", toplar);
        foreach (var (sutun, satir, deger) in hucreler)
            PlayerPrefs.SetInt("bblm7e" + sutun + "k" + satir, deger);
    }

    /// <summary>Twelve blocks of one hit: as many as a perfect 7x7 shot clears.</summary>
    protected static readonly (int, int, int)[] onIkiKutu = Enumerable.Range(1, 6).SelectMany(s => new[] { (s, 6, 101), (s, 5, 101) }).ToArray();

    /// <summary>Opens the menu after install, with the shooting method chosen, and starts 7x7.</summary>
    protected static void Oyna7(int atisYontemi = 0)
    {
        PlayerPrefs.SetInt("bbilkac", 1);
        PlayerPrefs.SetInt("bblmaty", atisYontemi);
        Baslat();
        K("bas Genel OyunaBasla7", "kare 80");
    }

    protected static Hedef[] Hedefler => Motor.Nesneler.Select(n => n.GetComponent<Hedef>()).Where(h => h != null).ToArray();

    protected static GameObject Kutu(int sutun, int satir) =>
        Motor.Nesneler.Single(n => n.GetComponent<Hedef>() != null && n.transform.position == new Vector3(sutun * 156 - 624, satir * 156 - 504, 0));

    /// <summary>Touches above the mascot and releases, a shot straight up; the first ball is out
    /// four frames later.</summary>
    protected static GameObject At()
    {
        K("dokun 540 1400", "surukle 540 1400", "birak", "kare 4");
        return Bul("top(Clone)");
    }

    protected static int Titresimler => AndroidJavaObject.cagrilar.Count(c => c.Contains(".vibrate("));
}
