// Stand-in for the Unity engine (UnityEngine): the player loop (frames, messages, coroutines), taps,
// scenes and the application. Engine is the stand-in's own driver: the player and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> s_Roots = new List<GameObject>();
        internal static List<Coroutine> s_Routines = new List<Coroutine>();
        internal static List<(float, Object)> s_Delayed = new List<(float, Object)>();
        internal static int s_Building;
        static Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        public static event Action<float> Frame;
        public static event Action Resetting;
        public static bool InputBanned;

        public static IEnumerable<GameObject> Roots => s_Roots.ToList();

        public static void Step(float seconds = 0.05f)
        {
            Time.frameCount++;
            // Frames last a fixed 0.05 seconds by default, not the measured time Unity uses.
            Time.deltaTime = seconds;
            Time.time += seconds;
            foreach (MonoBehaviour mb in Behaviours().ToList())
            {
                if (!mb.m_Started && mb.isActiveAndEnabled) { mb.m_Started = true; Send(mb, "Start"); }
            }
            foreach (MonoBehaviour mb in Behaviours().ToList())
            {
                if (mb.isActiveAndEnabled) Send(mb, "Update");
            }
            // No LateUpdate or FixedUpdate is sent, unlike Unity.
            Frame?.Invoke(seconds);
            runRoutines(false);
            foreach (var d in s_Delayed.Where(d => d.Item1 <= Time.time).ToList())
            {
                s_Delayed.Remove(d);
                Object.DestroyImmediate(d.Item2);
            }
            runRoutines(true);
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - 0.0001f; t += 0.05f) Step(0.05f);
        }

        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToList()) kill(go);
            s_Roots.Clear();
            s_Routines.Clear();
            s_Delayed.Clear();
            Resources.s_Cache.Clear();
            Time.time = Time.deltaTime = 0f;
            Time.frameCount = 0;
            InputBanned = false;
            SceneManager.Reset();
            Application.Reset();
            Resetting?.Invoke();
        }

        static void kill(GameObject go)
        {
            foreach (Transform c in go.transform.m_Children) kill(c.gameObject);
            // No OnDisable or OnDestroy is sent, unlike a Unity destroy.
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
        }

        /// <summary>A tap through the event system, as a finger on the object would give.</summary>
        public static bool Tap(GameObject go)
        {
            if (InputBanned || !go || !go.activeInHierarchy) return false;
            bool ui = false;
            // Unlike Unity's raycasters, a RectTransform on the object or a parent is enough to
            // count as UI, scene objects need no Collider2D, nothing in front blocks the tap, and
            // only the click is sent.
            for (Transform t = go.transform; t != null; t = t.parent) ui |= t is RectTransform;
            if (!ui)
            {
                Camera cam = Camera.main;
                Physics2DRaycaster ray = cam ? cam.GetComponent<Physics2DRaycaster>() : null;
                if (!ray || !ray.enabled) return false;
            }
            if (go.GetComponents<SunX.ISXRaycastFilter>().Any(f => !f.IsRaycastValid())) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.m_Components.OfType<IPointerClickHandler>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToList();
                if (handlers.Count == 0) continue;
                foreach (IPointerClickHandler h in handlers) h.OnPointerClick(new PointerEventData());
                return true;
            }
            return false;
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject root in s_Roots.ToList())
            {
                foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>()) yield return mb;
            }
        }

        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            Type type = mb.GetType();
            Type[] types = args.Select(a => a.GetType()).ToArray();
            if (!s_Methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
                }
                s_Methods[(type, message)] = m;
            }
            if (m == null) return;
            // The exception reaches the caller and ends the frame, where Unity logs it and goes
            // on.
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Physics' part: another collider enters or leaves this object's trigger.</summary>
        public static void Trigger(GameObject go, Collider2D other, bool enter)
        {
            // Disabled behaviours get nothing here, though Unity sends them trigger messages, and
            // the other object gets none unless this is called for it too.
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>().Where(m => m.isActiveAndEnabled).ToList())
            {
                Send(mb, enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) { mb.m_Awoken = true; Send(mb, "Awake"); }
            if (mb && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToList())
            {
                if (c is MonoBehaviour mb && mb && go.activeInHierarchy) Wake(mb);
            }
            foreach (Transform t in go.transform.m_Children.ToList())
            {
                if (t.gameObject.m_ActiveSelf) Activate(t.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToList())
            {
                if (c is MonoBehaviour mb && mb.m_Awoken && mb.enabled && !mb.m_Destroyed) Send(mb, "OnDisable");
            }
            foreach (Transform t in go.transform.m_Children.ToList())
            {
                if (t.gameObject.m_ActiveSelf) Deactivate(t.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Routines.Add(co);
            advance(co);
            return co;
        }

        static void advance(Coroutine co)
        {
            if (!co.m_Routine.MoveNext()) { s_Routines.Remove(co); return; }
            object y = co.m_Routine.Current;
            co.m_EndOfFrame = y is WaitForEndOfFrame;
            co.m_Frame = Time.frameCount + (co.m_EndOfFrame ? 0 : 1);
            // Any other yielded value, a Coroutine or IEnumerator too, waits one frame instead of
            // waiting for it to finish as in Unity.
            co.m_Time = y is WaitForSeconds w ? Time.time + w.m_Seconds : 0f;
        }

        static void runRoutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Routines.ToList())
            {
                if (!s_Routines.Contains(co) || co.m_EndOfFrame != endOfFrame) continue;
                if (!co.m_Owner || !co.m_Owner.gameObject.activeInHierarchy) { s_Routines.Remove(co); continue; }
                if (Time.frameCount >= co.m_Frame && Time.time >= co.m_Time - 0.0001f) advance(co);
            }
        }

        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.m_ActiveSelf = src.m_ActiveSelf;
            map[src] = copy;
            map[src.transform] = copy.transform;
            foreach (Component c in src.m_Components.Skip(1))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = copy;
                copy.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                GameObject cc = Clone(child.gameObject, map);
                cc.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(cc.transform);
            }
            return copy;
        }

        static void copyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component c) copyFields(c, (Component)pair.Value, map);
            }
        }

        internal static bool Serialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsLiteral && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType);

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                return na;
            }
            if (v is Events.UnityEventBase e) return e.Copy(x => (Object)Remap(x, map));
            // Other values are shared, so a clone's List or non-Object array is the original's
            // instance, where Unity's serializer copies them.
            return v;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_EndOfFrame;
        internal int m_Frame;
        internal float m_Time;
    }

    public class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, Japanese, Korean }

    public enum RuntimePlatform { Android, LinuxPlayer }

    public static class Application
    {
        static string s_DataPath;

        public static List<string> openedURLs = new List<string>();
        public static bool isQuitting;
        public static event Action quitting;

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Reads LANG or the UI culture, not the OS setting Unity reads, and knows only
                // Chinese, Japanese and Korean besides English, the fallback.
                string lang = Environment.GetEnvironmentVariable("LANG");
                if (string.IsNullOrEmpty(lang) || lang == "C" || lang.StartsWith("C.")) lang = CultureInfo.CurrentUICulture.Name;
                lang = lang.Replace('-', '_');
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                if (lang.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
                if (lang.StartsWith("ja")) return SystemLanguage.Japanese;
                if (lang.StartsWith("ko")) return SystemLanguage.Korean;
                return SystemLanguage.English;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity's read-only path, this one can be set, otherwise comes from
                // WORDGAME_DATA or a WordGame folder, and is created on read.
                string dir = s_DataPath ?? Environment.GetEnvironmentVariable("WORDGAME_DATA") ??
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WordGame");
                Directory.CreateDirectory(dir);
                return dir;
            }
            set { s_DataPath = value; }
        }

        public static void OpenURL(string url)
        {
            // The URL is only recorded and printed; no browser opens.
            openedURLs.Add(url);
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            // The process goes on after this, unlike a Unity player, which exits.
            if (isQuitting) return;
            isQuitting = true;
            foreach (MonoBehaviour mb in Engine.Behaviours().ToList()) Engine.Send(mb, "OnApplicationQuit");
            quitting?.Invoke();
        }

        internal static void Reset()
        {
            openedURLs.Clear();
            isQuitting = false;
            quitting = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static string s_Active = "";

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = s_Active };

        /// <summary>Loads at once: the scene before is destroyed, but for what was marked DontDestroyOnLoad.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Engine.s_Roots.ToList())
            {
                if (!go.m_DontDestroy) Object.DestroyImmediate(go);
            }
            s_Active = sceneName;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            s_Active = "";
            sceneLoaded = null;
        }
    }
}
