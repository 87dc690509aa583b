// Stand-in for the Unity engine (not the engine itself): the components that the game's scripts
// use keep their state only; nothing is drawn or simulated, and a sound's play is only printed.
// Also the UI types, scene loading by build index and the phone's Java side, which records its
// calls and does nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] noktalar = new Vector3[2];
        public float startWidth, endWidth;
        public void SetPosition(int index, Vector3 position) => noktalar[index] = position;
        public Vector3 GetPosition(int index) => noktalar[index];
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>Nothing sounds: the play is printed with the source's name.</summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[Ses] " + name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> tamsayilar = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => tamsayilar[name] = value;
        public int GetInteger(string name) => tamsayilar.TryGetValue(name, out int v) ? v : 0;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>One fixed step of the force: the body itself does not move.</summary>
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D diger) => collider = diger;
        /// <summary>The other side's collider.</summary>
        public Collider2D collider { get; }
    }

    /// <summary>The phone's Java side: nothing is shared or vibrated; every call is printed and
    /// kept.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> cagrilar = new List<string>();
        readonly string sinif;

        public AndroidJavaObject(string className, params object[] args) => sinif = className;
        public override string ToString() => sinif;

        object Kaydet<T>(string uye, object[] args)
        {
            string cagri = sinif + "." + uye + "(" + string.Join(", ", args) + ")";
            cagrilar.Add(cagri);
            Console.WriteLine("[Android] " + cagri);
            if (typeof(T) == typeof(string)) return uye;
            return typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(uye) : default(T);
        }

        public void Call(string methodName, params object[] args) => Kaydet<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)Kaydet<T>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => (T)Kaydet<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => (T)Kaydet<T>(fieldName, Array.Empty<object>());
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>Loads take effect at the end of the frame; the host registers a name and a
    /// builder for each build index.</summary>
    public static class SceneManager
    {
        internal static readonly Dictionary<int, (string ad, Action kurucu)> sahneler = new Dictionary<int, (string, Action)>();
        internal static (string ad, Action kurucu)? bekleyen;
        internal static string aktif;

        public static Scene GetActiveScene() => new Scene { name = aktif };
        public static void LoadScene(int sceneBuildIndex) => bekleyen = sahneler[sceneBuildIndex];
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(sceneBuildIndex);

        internal static void Sifirla() { bekleyen = null; aktif = null; }
    }
}
