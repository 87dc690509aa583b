// Stand-in for the Unity engine (not the engine itself): vectors, colours and maths with real
// arithmetic, time, input set by the host, screen, application and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(float d, Vector2 a) => a * d;
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 9.99999944E-11f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object o) => o is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) { Vector3 f = a - b; return f.x * f.x + f.y * f.y + f.z * f.z < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        /// <summary>
        /// Only x and y are printed in this stub; Unity's Vector3 also prints z.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static bool operator ==(Color x, Color y) => (x.r - y.r) * (x.r - y.r) + (x.g - y.g) * (x.g - y.g) + (x.b - y.b) * (x.b - y.b) + (x.a - y.a) * (x.a - y.a) < 9.99999944E-11f;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && this == c;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        /// <summary>
        /// This stub prints the colour as its 0–255 Color32 bytes, while Unity's Color prints
        /// floats from 0 to 1.
        /// </summary>
        public override string ToString() => ((Color32)this).ToString();
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        static byte Bayt(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        public static implicit operator Color32(Color c) => new Color32(Bayt(c.r), Bayt(c.g), Bayt(c.b), Bayt(c.a));
        public static Color32 Lerp(Color32 x, Color32 y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color32((byte)(x.r + (y.r - x.r) * t), (byte)(x.g + (y.g - x.g) * t), (byte)(x.b + (y.b - x.b) * t), (byte)(x.a + (y.a - x.a) * t));
        }
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"(x:{x:0.###}, y:{y:0.###}, width:{width:0.###}, height:{height:0.###})";
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Abs(float f) => Math.Abs(f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Acos(float f) => (float)Math.Acos(f);
        public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
    }

    public static class Random
    {
        static System.Random uretec = new System.Random();
        public static void InitState(int seed) => uretec = new System.Random(seed);
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => min < max ? uretec.Next(min, max) : min;
        /// <summary>max is included.</summary>
        public static float Range(float min, float max) => min + (float)uretec.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        /// <summary>Every frame is one fixed step of 0.02 s of game time.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { None, Escape }

    /// <summary>Mouse button 0 and the keys, as the host sets them.</summary>
    public static class Input
    {
        internal static bool basili, onceki;
        internal static KeyCode basilanTus;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is ever down in this stub; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int tus) => tus == 0 && basili;
        public static bool GetMouseButtonDown(int tus) => tus == 0 && basili && !onceki;
        public static bool GetMouseButtonUp(int tus) => tus == 0 && !basili && onceki;
        public static bool GetKeyDown(KeyCode tus) => tus != KeyCode.None && basilanTus == tus;
        internal static void KareBitti() { onceki = basili; basilanTus = KeyCode.None; }
        internal static void Sifirla() { basili = onceki = false; basilanTus = KeyCode.None; mousePosition = Vector3.zero; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static int sleepTimeout;
        /// <summary>
        /// The fullscreen argument is ignored in this stub.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum SystemLanguage { Afrikaans, English, French, German, Hungarian, Indonesian, Italian, Portuguese, Spanish, Turkish }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>The stand-in stands for the phone build.</summary>
        public static bool isEditor => false;
        /// <summary>
        /// This stub makes the value a settable field so the host can switch the network off; in
        /// Unity it is read-only.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>The machine's UI language (LANG), English when the enum doesn't name it.</summary>
        public static SystemLanguage systemLanguage = Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage dil) ? dil : SystemLanguage.English;
        /// <summary>
        /// A settable field in this stub, unlike Unity's read-only property.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bloklar");
        public static readonly List<string> acilanAdresler = new List<string>();
        public static bool cikildiMi;

        public static void OpenURL(string url)
        {
            acilanAdresler.Add(url);
            Console.WriteLine("[OpenURL] " + url);
        }

        /// <summary>
        /// This stub only raises the flag that Konsol's input loop checks, whereas Unity ends the
        /// player outside the editor.
        /// </summary>
        public static void Quit() => cikildiMi = true;
    }

    public static class Debug
    {
        public static readonly List<Exception> hatalar = new List<Exception>();
        public static void Log(object mesaj) => Console.WriteLine(mesaj);
        public static void LogException(Exception e)
        {
            hatalar.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    /// <summary>Kept in memory; Save writes them to a file under persistentDataPath, read back on
    /// first use.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> degerler;
        public static string Dosya => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        /// <summary>
        /// Only whole numbers are kept, one key=value pair per line, read on first use. Unity's
        /// PlayerPrefs also keeps floats and strings.
        /// </summary>
        static Dictionary<string, int> Degerler => degerler ??= File.Exists(Dosya)
            ? File.ReadAllLines(Dosya).Select(s => s.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Degerler.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Degerler[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Dosya, Degerler.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>Forgets what is in memory, as a restarted program would.</summary>
        internal static void Unut() => degerler = null;
    }
}
