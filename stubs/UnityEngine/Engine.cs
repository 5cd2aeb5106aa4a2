// Stands in for the Unity engine's player loop, time, screen, input, level loading and PlayerPrefs:
// not the engine, only what the game's scripts and the host call. The host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame is 1/60 s of game time.</summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D }

    /// <summary>The host sets the state for the coming frame; it is cleared after each frame but the pointer.</summary>
    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>In pixels, origin bottom-left.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        internal static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        public static void SetMouseButton(int button, bool isHeld, bool pressed, bool released)
        {
            held[button] = isHeld;
            down[button] = pressed;
            up[button] = released;
        }
        public static void SetKey(KeyCode key) => keys.Add(key);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void Clear()
        {
            Array.Clear(held); Array.Clear(down); Array.Clear(up);
            keys.Clear();
            axes.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Application
    {
        /// <summary>At the end of the frame every object not kept by DontDestroyOnLoad is destroyed
        /// and the host builds the scene of that name.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    /// <summary>Kept in a file that outlives the program; the host names it and saves it when it quits.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static string path
        {
            get => file;
            set
            {
                file = value;
                values.Clear();
                if (File.Exists(file))
                    foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[p[1]] = p[0] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : int.Parse(p[2], CultureInfo.InvariantCulture);
            }
        }

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;

        public static void Save() => File.WriteAllLines(file, values.Select(kv => (kv.Value is float ? "f\t" : "i\t") + kv.Key + "\t" +
            (kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : ((int)kv.Value).ToString(CultureInfo.InvariantCulture))));
    }

    /// <summary>The player loop that the host drives, one frame a call: Awake for new objects, Start
    /// for those not started, Update, coroutines, OnGUI, end-of-frame coroutines, due Destroys, a
    /// pending level load. An exception in one script call is printed and the frame goes on.</summary>
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal int frame;
            internal double until;
            internal bool endOfFrame;
        }

        public static TextWriter Output = Console.Out;
        /// <summary>Builds the scene of the given name, as the engine's scene files would.</summary>
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
        internal static string pendingLevel;
        internal static double time;
        static int frame;
        static bool inEndOfFrame;

        /// <summary>The active objects of the scene.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy).ToList();

        /// <summary>Empties the scene and the clock, for a new run of the program.</summary>
        public static void Reset()
        {
            objects.Clear(); routines.Clear(); destroys.Clear();
            pendingLevel = null;
            time = frame = 0;
            Input.Clear();
        }

        /// <summary>A GameObject held as an asset outside the scene: its scripts do not run, and
        /// Instantiate puts copies of it in the scene.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            objects.Remove(g);
            g.inScene = false;
            return g;
        }

        /// <summary>Loads the named scene at once, as the program's start does for its first scene.</summary>
        public static void LoadLevel(string name)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Kill(g);
            BuildScene(name);
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
                b.gameObject.Wake();
            // Those made during Start start and update from the next frame on.
            List<MonoBehaviour> running = Behaviours();
            foreach (MonoBehaviour b in running.Where(b => !b.started))
                if (Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in running)
                if (Runs(b))
                    Call(b, "Update");
            Resume(false);
            GUI.Frame(Behaviours().Where(b => b.GetType().GetMethod("OnGUI", Flags) != null).ToList());
            Resume(true);
            foreach (var d in destroys.Where(d => d.time <= time + 1e-6).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level);
            }
            Input.Clear();
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        internal static bool Runs(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, Flags, Type.EmptyTypes);
            if (m == null)
                return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(b, method, e.InnerException);
            }
        }

        static void Report(MonoBehaviour b, string method, Exception e) =>
            Output.WriteLine($"exception in {b.GetType().Name}.{method}: {e.GetType().Name}: {e.Message}");

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (!Runs(owner))
            {
                Output.WriteLine($"error: coroutine of {owner.GetType().Name} not started, its object is inactive");
                return;
            }
            var r = new Routine { owner = owner, steps = steps };
            if (Step(r))
                routines.Add(r);
        }

        /// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
        static bool Step(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(r.owner, "coroutine", e);
                return false;
            }
            r.frame = frame;
            r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
            if (r.endOfFrame && inEndOfFrame)
                r.frame++;
            r.until = r.steps.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || r.endOfFrame != endOfFrame)
                    continue;
                if (!Runs(r.owner))
                    routines.Remove(r);
                else if ((endOfFrame ? frame >= r.frame : frame > r.frame) && time >= r.until && !Step(r))
                    routines.Remove(r);
            }
            inEndOfFrame = false;
        }

        static void Kill(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (GameObject part in g.Tree().ToList())
                {
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                    objects.Remove(part);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            routines.RemoveAll(r => r.owner.destroyed);
        }
    }
}
