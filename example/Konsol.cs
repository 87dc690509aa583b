// The start: plays the host's part that Unity plays on the phone. It builds the scenes
// (Sahneler), loads scene 0 and takes the player's input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Konsol
{
    public static void Main(string[] args)
    {
        // LANG gives the device language (Application.systemLanguage); the screen's numbers, as the
        // commands' numbers, are written with a point.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (args.Length == 2)
            Screen.SetResolution(int.Parse(args[0]), int.Parse(args[1]), true);
        Sahneler.Kur();
        Motor.Baslat();
        string satir;
        while (!Application.cikildiMi && (satir = Console.ReadLine()) != null)
            Calistir(satir);
        // As Unity does on quit.
        PlayerPrefs.Save();
    }

    static float Sayi(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>An object of the scene by "#id" or by name, an active one first.</summary>
    public static GameObject Bul(string ad)
    {
        var nesneler = Motor.Nesneler.Where(n => ad.StartsWith("#") ? "#" + n.GetInstanceID() == ad : n.name == ad);
        return nesneler.FirstOrDefault(n => n.activeInHierarchy) ?? nesneler.FirstOrDefault() ?? throw new ArgumentException("nesne yok: " + ad);
    }

    /// <summary>Runs one command with the frames it needs.</summary>
    public static void Calistir(string satir)
    {
        string[] p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("//"))
            return;
        try
        {
            switch (p[0])
            {
                case "bas": Bas(Bul(p[1]), p[2], p.Skip(3).Select(a => (object)int.Parse(a)).ToArray()); return;
                case "dokun": case "surukle": Motor.Fare(Sayi(p[1]), Sayi(p[2]), true); break;
                case "birak": Motor.Fare(Input.mousePosition.x, Input.mousePosition.y, false); break;
                case "esc": Motor.Tus(KeyCode.Escape); break;
                case "kare": Motor.Kare(int.Parse(p[1])); return;
                case "odak": Motor.Odak(p[1] == "geri"); return;
                case "bekle": Thread.Sleep((int)(Sayi(p[1]) * 1000)); return;
                case "temas": Motor.Temas(Bul(p[1]), Bul(p[2])); break;
                case "tasi": Bul(p[1]).transform.position = new Vector3(Sayi(p[2]), Sayi(p[3]), 0); break;
                case "ekran": Goster(); return;
                default: Console.WriteLine("? bilinmeyen komut: " + p[0]); return;
            }
            Motor.Kare();
        }
        catch (Exception e)
        {
            Console.WriteLine("? " + satir + ": " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>A frame in which a UI button calls the named public method of a script on the object.</summary>
    static void Bas(GameObject go, string metod, object[] arg)
    {
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethod(metod, BindingFlags.Public | BindingFlags.Instance);
            if (m != null)
            {
                Motor.Kare(() => m.Invoke(b, arg.Length == 0 ? null : arg));
                return;
            }
        }
        throw new ArgumentException("dugme yok: " + go.name + " " + metod);
    }

    /// <summary>The active scene, then each active object with its text and, where they differ from
    /// the default, its angle, scale, picture, colour and line.</summary>
    static void Goster()
    {
        Console.WriteLine("sahne: " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in Motor.Nesneler.Where(n => n.activeInHierarchy).ToList())
        {
            Transform t = go.transform, ebeveyn = t.parent;
            Text tx = go.GetComponent<Text>();
            TextMesh tm = go.GetComponent<TextMesh>();
            string yazi = tx?.text ?? tm?.text;
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            Color? renk = sr?.color ?? go.GetComponent<Image>()?.color ?? tx?.color ?? tm?.color;
            Console.WriteLine("#" + go.GetInstanceID() + " " + (ebeveyn == null ? "" : ebeveyn.name + "/") + go.name + " " + t.position
                + (t.eulerAngles.z == 0 ? "" : " aci " + t.eulerAngles.z.ToString("0.##"))
                + (t.localScale == new Vector3(1, 1, 1) ? "" : " olcek " + t.localScale)
                + (sr?.sprite == null ? "" : " resim " + sr.sprite.name) + (sr != null && sr.flipX ? " flipX" : "") + (sr != null && !sr.enabled ? " gizli" : "")
                + (renk == null || renk == Color.white ? "" : " renk " + renk)
                + (go.GetComponent<LineRenderer>() is LineRenderer c ? " cizgi " + c.GetPosition(0) + "-" + c.GetPosition(1) + " genislik " + c.startWidth + "/" + c.endWidth : "")
                + (yazi == null ? "" : " \"" + yazi.Replace("\n", "\\n") + "\"") + (go.GetComponent<Camera>() is Camera k ? " " + k.rect : ""));
        }
    }
}
