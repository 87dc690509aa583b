// Stand-in for the Unity engine (not the engine itself): the object model, the frame loop and
// coroutines that the game's scripts rely on, written from their calls. The host drives it
// through Motor. No renderer and no physics engine: the host reports contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool yokEdildi;
        static int sonKimlik;
        readonly int kimlik = ++sonKimlik;
        public int GetInstanceID() => kimlik;

        public static bool operator ==(Object a, Object b)
        {
            bool aYok = a is null || a.yokEdildi, bYok = b is null || b.yokEdildi;
            return aYok || bYok ? aYok && bYok : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object n && this == n;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the step, as in Unity.</summary>
        public static void Destroy(Object nesne)
        {
            if (nesne is not null) Motor.yokEdilecekler.Add(nesne);
        }

        /// <summary>Copies the object with its children and components; references to its own
        /// parts are pointed to the copied parts, references to anything else stay.</summary>
        public static GameObject Instantiate(GameObject asil)
        {
            var harita = new Dictionary<Object, Object>();
            GameObject kopya = Kopyala(asil, harita, null);
            kopya.name = asil.name + "(Clone)";
            foreach (Component c in harita.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object eski && harita.TryGetValue(eski, out Object yeni))
                            f.SetValue(c, yeni);
            foreach (MonoBehaviour b in harita.Values.OfType<MonoBehaviour>())
                Motor.Uyandir(b);
            return kopya;
        }

        static GameObject Kopyala(GameObject asil, Dictionary<Object, Object> harita, Transform ebeveyn)
        {
            var kopya = new GameObject(asil.name) { tag = asil.tag };
            kopya.SetActive(asil.activeSelf);
            harita[asil] = kopya;
            foreach (Component c in asil.bilesenler)
            {
                // MemberwiseClone copies every field, private ones too, and is shallow. Unity's
                // Instantiate copies serialized fields.
                Component k = c is Transform ? kopya.transform : (Component)c.MemberwiseClone();
                if (k is Transform t) { t.position = asil.transform.position; t.localScale = asil.transform.localScale; t.eulerAngles = asil.transform.eulerAngles; }
                else { k.gameObject = kopya; k.uyandi = k.basladi = false; kopya.bilesenler.Add(k); }
                if (k is MonoBehaviour m) m.rutinler = new List<(IEnumerator, int)>();
                harita[c] = k;
            }
            kopya.transform.parent = ebeveyn;
            foreach (Transform cocuk in asil.transform.cocuklar)
                Kopyala(cocuk.gameObject, harita, kopya.transform);
            return kopya;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> bilesenler = new List<Component>();
        /// <summary>A prefab: kept outside the scene and sent no messages.</summary>
        internal bool varlik;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            bilesenler.Add(transform);
            Motor.nesneler.Add(this);
        }

        /// <summary>
        /// This stub only sets the flag. In Unity, activating an object sends OnEnable and, the
        /// first time, Awake; here Awake waits for the next frame's message pass.
        /// </summary>
        public void SetActive(bool deger) => activeSelf = deger;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() where T : class => bilesenler.FirstOrDefault(c => c is T && !c.yokEdildi) as T;
        public T[] GetComponents<T>() where T : class => bilesenler.Where(c => !c.yokEdildi).OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tur)
        {
            var c = (Component)Activator.CreateInstance(tur);
            c.gameObject = this;
            bilesenler.Add(c);
            // This stub holds back Awake while Motor builds a scene. Unity sends it as soon as the
            // component is added to an active object.
            if (c is MonoBehaviour b && !Motor.sahneKuruluyor) Motor.Uyandir(b);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool uyandi, basladi;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public new string name => gameObject.name;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub: changing it sends no OnEnable or OnDisable, as Unity would.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Each running coroutine with the frame of its last step.</summary>
        internal List<(IEnumerator rutin, int kare)> rutinler = new List<(IEnumerator, int)>();

        /// <summary>Runs to the first yield now; the rest runs in the frame loop.</summary>
        public void StartCoroutine(IEnumerator rutin)
        {
            // Returns nothing in this stub, unlike Unity's, which returns a Coroutine.
            if (rutin.MoveNext()) rutinler.Add((rutin, Motor.kareNo));
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> cocuklar = new List<Transform>();
        Transform ebeveyn;
        /// <summary>
        /// There is no parent space in this stub: position and localPosition are the same field and
        /// a child does not move with its parent, unlike in Unity.
        /// </summary>
        public Vector3 position, localScale = new Vector3(1, 1, 1), eulerAngles;
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        /// <summary>
        /// The angles add up without wrapping, so reading back can give 400 where Unity would give
        /// 40.
        /// </summary>
        public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);

        /// <summary>Only for the host's scene building: a child of a prefab is part of the prefab.</summary>
        public Transform parent
        {
            get => ebeveyn;
            set
            {
                ebeveyn?.cocuklar.Remove(this);
                ebeveyn = value;
                value?.cocuklar.Add(this);
                if (value is not null && value.gameObject.varlik) Motor.VarlikYap(gameObject);
            }
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    /// <summary>
    /// In this stub, yielding this resumes the coroutine in the next frame, like yielding null;
    /// Unity resumes it at the end of the same frame.
    /// </summary>
    public sealed class WaitForEndOfFrame { }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float bitis;
        /// <summary>
        /// The time here is counted at 0.02 s per frame whatever the clock does; Unity measures
        /// real time.
        /// </summary>
        public WaitForSecondsRealtime(float saniye) => bitis = Motor.gercekZaman + saniye;
        public override bool keepWaiting => Motor.gercekZaman < bitis;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> kosul;
        public WaitUntil(Func<bool> predicate) => kosul = predicate;
        public override bool keepWaiting => !kosul();
    }

    /// <summary>
    /// The host's side of the stand-in: scenes by build index, the frame loop, input, focus and
    /// the contacts that a physics engine would report.
    /// </summary>
    public static class Motor
    {
        internal static List<GameObject> nesneler = new List<GameObject>();
        internal static List<Object> yokEdilecekler = new List<Object>();
        static List<(GameObject, GameObject)> temaslar = new List<(GameObject, GameObject)>();
        internal static bool sahneKuruluyor;
        internal static int kareNo;
        internal static float gercekZaman;
        static readonly Dictionary<(Type, string), MethodInfo> mesajlar = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Nesneler => nesneler.Where(n => !n.yokEdildi);

        public static void Sifirla()
        {
            nesneler.Clear(); yokEdilecekler.Clear(); temaslar.Clear();
            SceneManagement.SceneManager.Sifirla();
            kareNo = 0; gercekZaman = 0;
            Time.timeScale = 1; Time.time = 0;
            Input.Sifirla();
            Screen.SetResolution(1080, 1920, true);
            Application.cikildiMi = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.systemLanguage = SystemLanguage.English;
            Debug.hatalar.Clear();
            GoogleMobileAds.Api.InterstitialAd.gosterilenSayisi = 0;
            Application.acilanAdresler.Clear();
            AndroidJavaObject.cagrilar.Clear();
            PlayerPrefs.Unut();
        }

        public static void SahneEkle(int index, string ad, Action kurucu) => SceneManagement.SceneManager.sahneler[index] = (ad, kurucu);

        /// <summary>A prefab: an object outside the scene that only Instantiate copies.</summary>
        public static GameObject Prefab(string ad)
        {
            var go = new GameObject(ad);
            VarlikYap(go);
            return go;
        }

        internal static void VarlikYap(GameObject go)
        {
            go.varlik = true;
            nesneler.Remove(go);
            foreach (Transform c in go.transform.cocuklar) VarlikYap(c.gameObject);
        }

        /// <summary>Loads scene 0, runs its first frame and gives every behaviour focus once.</summary>
        public static void Baslat()
        {
            SceneManagement.SceneManager.LoadScene(0);
            SahneYukle();
            Odak(true);
        }

        public static void Odak(bool odak)
        {
            foreach (MonoBehaviour b in Davranislar().ToList())
                Gonder(b, "OnApplicationFocus", odak);
        }

        public static void Fare(float x, float y, bool basili)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.basili = basili;
        }

        public static void Tus(KeyCode tus) => Input.basilanTus = tus;

        /// <summary>A contact between two objects, delivered in the next physics step.</summary>
        public static void Temas(GameObject a, GameObject b) => temaslar.Add((a, b));

        public static void Kare(int sayi = 1)
        {
            for (int i = 0; i < sayi; i++) BirKare(null);
        }

        /// <summary>A frame in which a UI button is clicked, as the event system does before the
        /// scripts' Update.</summary>
        public static void Kare(Action tiklama) => BirKare(tiklama);

        static void BirKare(Action tiklama)
        {
            kareNo++;
            // This stub runs one FixedUpdate per frame and none while timeScale is 0; Unity runs
            // as many fixed steps as the elapsed time needs.
            if (Time.timeScale > 0)
            {
                Cagir("FixedUpdate");
                TemaslariVer();
            }
            if (tiklama != null)
            {
                BaslamamislariBaslat(Davranislar().ToList());
                try { tiklama(); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
            Cagir("Update");
            foreach (MonoBehaviour b in Davranislar().ToList())
                for (int i = 0; i < b.rutinler.Count; i++)
                {
                    var (r, kare) = b.rutinler[i];
                    if (kare >= kareNo || r.Current is CustomYieldInstruction c && c.keepWaiting) continue;
                    if (r.MoveNext()) b.rutinler[i] = (r, kareNo);
                    else b.rutinler.RemoveAt(i--);
                }
            YokEt();
            Input.KareBitti();
            Time.time += Time.deltaTime;
            gercekZaman += 0.02f;
            SahneYukle();
        }

        /// <summary>A scene that was asked for is built and shown after its own first frame, as a
        /// phone shows it.</summary>
        static void SahneYukle()
        {
            var sahne = SceneManagement.SceneManager.bekleyen;
            if (sahne is null) return;
            SceneManagement.SceneManager.bekleyen = null;
            yokEdilecekler.AddRange(nesneler);
            YokEt();
            temaslar.Clear();
            SceneManagement.SceneManager.aktif = sahne.Value.ad;
            sahneKuruluyor = true;
            sahne.Value.kurucu();
            sahneKuruluyor = false;
            foreach (MonoBehaviour b in Davranislar().ToList()) Uyandir(b);
            BirKare(null);
        }

        static IEnumerable<MonoBehaviour> Davranislar() =>
            nesneler.Where(n => !n.yokEdildi && n.activeInHierarchy).SelectMany(n => n.bilesenler.OfType<MonoBehaviour>()).Where(b => !b.yokEdildi);

        internal static void Uyandir(MonoBehaviour b)
        {
            if (b.uyandi || b.gameObject.varlik || !b.gameObject.activeInHierarchy) return;
            b.uyandi = true;
            Gonder(b, "Awake");
        }

        static void BaslamamislariBaslat(List<MonoBehaviour> liste)
        {
            foreach (MonoBehaviour b in liste)
            {
                Uyandir(b);
                if (b.basladi || !b.enabled || b.yokEdildi) continue;
                b.basladi = true;
                Gonder(b, "Start");
            }
        }

        static void Cagir(string mesaj)
        {
            var liste = Davranislar().ToList();
            BaslamamislariBaslat(liste);
            foreach (MonoBehaviour b in liste)
                if (b.enabled && !b.yokEdildi && b.gameObject.activeInHierarchy) Gonder(b, mesaj);
        }

        static void TemaslariVer()
        {
            var liste = temaslar;
            temaslar = new List<(GameObject, GameObject)>();
            foreach (var (a, b) in liste)
            {
                Collider2D ca = a == null ? null : a.GetComponent<Collider2D>(), cb = b == null ? null : b.GetComponent<Collider2D>();
                if (ca == null || cb == null) continue;
                bool tetik = ca.isTrigger || cb.isTrigger;
                // No Rigidbody2D is needed in this stub, unlike Unity. Every script on both
                // objects gets the message, even a disabled one.
                foreach (var (n, diger) in new[] { (a, cb), (b, ca) })
                    foreach (MonoBehaviour m in n.bilesenler.OfType<MonoBehaviour>().ToList())
                        if (tetik) Gonder(m, "OnTriggerEnter2D", diger);
                        else Gonder(m, "OnCollisionEnter2D", new Collision2D(diger));
            }
        }

        static void YokEt()
        {
            while (yokEdilecekler.Count > 0)
            {
                Object o = yokEdilecekler[0];
                yokEdilecekler.RemoveAt(0);
                if (o.yokEdildi) continue;
                if (o is GameObject go)
                {
                    foreach (Transform c in go.transform.cocuklar.ToList()) yokEdilecekler.Insert(0, c.gameObject);
                    foreach (Component c in go.bilesenler.ToList()) SonMesaj(c);
                    foreach (Component c in go.bilesenler) c.yokEdildi = true;
                    go.yokEdildi = true;
                    nesneler.Remove(go);
                }
                else if (o is Component c)
                {
                    SonMesaj(c);
                    c.yokEdildi = true;
                    c.gameObject.bilesenler.Remove(c);
                }
            }
        }

        /// <summary>OnDestroy, while the object's other parts are still there.</summary>
        static void SonMesaj(Component c)
        {
            if (c is MonoBehaviour b && b.uyandi && !b.yokEdildi) Gonder(b, "OnDestroy");
        }

        internal static void Gonder(MonoBehaviour b, string mesaj, params object[] arg)
        {
            Type tur = b.GetType();
            if (!mesajlar.TryGetValue((tur, mesaj), out MethodInfo m))
                mesajlar[(tur, mesaj)] = m = tur.GetMethod(mesaj, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m is null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : arg); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }
}
