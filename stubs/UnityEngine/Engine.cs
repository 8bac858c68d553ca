// Stand-in for the Unity engine (not the engine): the frame loop, scenes, messages, coroutines,
// time, input, saved preferences and web requests. A host registers its scenes, loads one and
// runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;
        internal static string scene = "";
        internal static AsyncOperation pending;
        // Exceptions thrown by the scripts: logged, and the frame goes on, as in the engine.
        public static readonly List<Exception> errors = new List<Exception>();

        public static IEnumerable<GameObject> Objects => objects.ToList();
        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name);

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>
        /// This replaces the scene at once, within the call, whereas Unity's LoadScene takes effect
        /// in the next frame. Application.LoadLevel goes through it too.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (var g in objects.ToList()) if (g.transform.parent == null) Object.Destroy(g);
            objects.Clear();
            Physics2D.contacts.Clear();
            pending = null;
            scene = name;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList())
                if (g.activeInHierarchy) Activate(g, true);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Frame()
        {
            if (pending != null && pending.allowSceneActivation)
            {
                var op = pending;
                pending = null;
                LoadScene(op.scene);
                op.isDone = true;
            }
            // Every frame counts as exactly 1/60 s scaled by timeScale, whereas Unity measures the
            // time that actually passed.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtime += step;
            foreach (var mb in Live()) if (!mb.started && mb.enabled && Alive(mb)) { mb.started = true; Send(mb, "Start"); }
            foreach (var mb in Live()) if (mb.started && mb.enabled && Alive(mb)) Send(mb, "Update");
            foreach (var mb in Live())
            {
                foreach (var r in mb.routines.ToList())
                    if (Alive(mb) && mb.routines.Contains(r) && Ready(r) && !Resume(r)) mb.routines.Remove(r);
                foreach (var inv in mb.invokes.ToList())
                    if (Alive(mb) && Time.time >= inv.next) { inv.next += inv.rate; Send(mb, inv.method); }
            }
            Physics2D.Step();
            foreach (var mb in Live()) if (mb.started && mb.enabled && Alive(mb)) Send(mb, "LateUpdate");
        }

        static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.gameObject.activeInHierarchy;
        static List<MonoBehaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.awoken).ToList();

        // Messages, found by name whether public or private.
        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var key = (mb.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static void SendToObject(GameObject g, string message, object arg = null)
        {
            foreach (var mb in g.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                if (g.activeInHierarchy) Send(mb, message, arg);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        // Called when an object turns active or inactive in the hierarchy, for it and all below it.
        internal static void Activate(GameObject g, bool now, bool root = true)
        {
            if (loading || (!root && !g.active)) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (g.activeInHierarchy != now) return;
                if (now) Wake(mb);
                else
                {
                    mb.routines.Clear();
                    if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
                }
            }
            foreach (var child in g.transform.children.ToList()) Activate(child.gameObject, now, false);
        }

        internal class Routine
        {
            public IEnumerator body;
            public float until;
        }

        internal class Repeat
        {
            public string method;
            public float next, rate;
        }

        // Runs a coroutine to its next yield; false once it has ended.
        internal static bool Resume(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds
                : r.body.Current is WaitForSecondsRealtime rt ? Time.realtime + rt.seconds
                : Time.realtime + step / 2;
            return true;
        }

        static bool Ready(Routine r)
        {
            if (r.body.Current is WWW www) return www.isDone;
            return r.body.Current is WaitForSeconds ? Time.time >= r.until - 1e-4f : Time.realtime >= r.until;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float time { get; internal set; }
        internal static float realtime;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values, unlike Unity, which reports the actual window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        /// <summary>
        /// Keys count as held only through Press and Release; unlike Unity, no keyboard is read.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name);
        public static void Press(string name) => held.Add(name);
        public static void Release(string name) => held.Remove(name);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1, so every run gives the same numbers, unlike Unity, which seeds
        /// differently at each start.
        /// </summary>
        static readonly System.Random random = new System.Random(1);
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// This never returns max, whereas Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.scene;
        public static void LoadLevel(string name) => Engine.LoadScene(name);
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1 : 0.9f;
    }

    // Kept in a file beside the program, so that what is saved survives a restart.
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, string> prefs = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value.ToString();
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));

        public static void DeleteAll()
        {
            prefs.Clear();
            File.Delete(path);
        }
    }

    // A real GET; error is null on success, else the failure's message.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        volatile bool done;
        public string error, text;
        public bool isDone => done;

        public WWW(string url)
        {
            client.GetStringAsync(url).ContinueWith(t =>
            {
                if (t.IsCompletedSuccessfully) text = t.Result;
                else error = t.Exception?.GetBaseException().Message ?? "The request was cancelled.";
                done = true;
            });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Held at 0.9 while allowSceneActivation is false; once true, the scene loads at the next frame.
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.pending = new AsyncOperation { scene = sceneName };
    }
}
