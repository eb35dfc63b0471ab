// Stand-in for the Unity engine's player loop (not rebuilt). Its caller (host/ or a test) builds a
// scene between BeginScene and EndScene and drives frames with Step; messages, coroutines and
// Invokes run here the way Unity runs them, and an exception in a script is printed, not fatal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool running, done;
        internal float due;
        internal int frame;
    }

    public static class Engine
    {
        internal static bool loading;
        internal static int frame;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        class Call { public MonoBehaviour owner; public string method; public float due, repeat; }
        static readonly List<Call> invokes = new List<Call>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int? pendingLevel;
        public static bool quit;

        /// <summary>Registers the code that builds scene <paramref name="index"/> and loads it.</summary>
        public static void LoadScene(int index, Action build)
        {
            scenes[index] = build;
            Load(index);
        }
        internal static void RequestLoad(int index) { pendingLevel = index; }
        static void Load(int index)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.keep) go.DestroyNow();
            Application.loadedLevel = index;
            BeginScene();
            try { scenes[index](); } finally { EndScene(); }
        }
        /// <summary>Objects and components made from here on wait for EndScene to wake.</summary>
        public static void BeginScene() { loading = true; }
        public static void EndScene()
        {
            loading = false;
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent == null && go.activeInHierarchy) go.Activate();
        }

        /// <summary>Every live object, active or not (for the start program's show and open).</summary>
        public static IEnumerable<GameObject> Objects { get { return GameObject.all.ToArray(); } }

        /// <summary>Drops every object, coroutine, key and saved value kept in memory (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) go.DestroyNow();
            coroutines.Clear(); invokes.Clear(); scenes.Clear();
            pendingLevel = null; quit = false; loading = false;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
            Input.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Runs one frame of <paramref name="dt"/> seconds of game time.</summary>
        public static void Step(float dt)
        {
            frame++;
            Input.NextFrame();
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Live().ToArray())
                if (!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            // What a script switches on during this Update pass gets its first Update next frame.
            foreach (Behaviour b in Live().Where(b => b.started && b.enabled).ToArray())
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "Update");
            Physics.Step(Time.deltaTime);
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.frame < frame && Time.time + 1e-4f >= c.due) Resume(c);
            coroutines.RemoveAll(c => c.done);
            foreach (Call call in invokes.ToArray())
            {
                if (!invokes.Contains(call) || Time.time + 1e-4f < call.due) continue;
                if (call.repeat < 0) invokes.Remove(call); else call.due += call.repeat;
                if (call.owner.destroyed || !call.owner.gameObject.activeInHierarchy) { invokes.Remove(call); continue; }
                Send(call.owner, call.method);
            }
            if (pendingLevel.HasValue) { int l = pendingLevel.Value; pendingLevel = null; Load(l); }
        }
        static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Behaviour b && b.awoken) yield return b;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found)) methods[(type, name)] = found = Lookup(type, name);
            return found;
        }
        static MethodInfo Lookup(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) return m;
            }
            return null;
        }
        internal static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>Calls a message on one behaviour, if it has that method; prints what it throws.</summary>
        internal static void Send(Behaviour b, string method, object value = null)
        {
            MethodInfo m = Method(b.GetType(), method);
            if (m == null) return;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { Convert(value, m.GetParameters()[0].ParameterType) };
                object r = m.Invoke(b, args);
                if (r is IEnumerator e && b is MonoBehaviour mb) Start(mb, e, method);
            }
            catch (TargetInvocationException ex) { Report(ex.InnerException); }
        }
        static void Report(Exception ex) { Console.WriteLine(ex.GetType().Name + ": " + ex.Message + "\n" + ex.StackTrace); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Resume(c);
            return c;
        }
        static void Resume(Coroutine c)
        {
            c.running = true;
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                c.frame = frame;
                c.due = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            }
            catch (Exception ex) { c.done = true; Report(ex); }
            finally { c.running = false; }
        }
        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines) if (c.owner == owner && c.name == name && !c.running) c.done = true;
        }
        internal static void StopAll(Behaviour owner)
        {
            foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner));
        }
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Call { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys are defined in this stub, unlike Unity's full KeyCode list, so any other
        /// key name fails Program's Enum.TryParse.
        /// </summary>
        None = 0, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        JoystickButton0 = 330,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool click, clickDown;
        /// <summary>The key is down during the next frame.</summary>
        public static void Press(KeyCode key) { pressed.Add(key); }
        /// <summary>Mouse button 0 is down during the next frame.</summary>
        public static void Click() { click = true; }
        internal static void NextFrame()
        {
            down.Clear(); down.UnionWith(pressed); pressed.Clear();
            clickDown = click; click = false;
        }
        internal static void Clear() { pressed.Clear(); down.Clear(); click = clickDown = false; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only button 0 can ever read as down here, since Click is the only mouse input, unlike
        /// Unity, which reports buttons 0 to 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && clickDown; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>The folder holding Resources/; the GAME_DATA_PATH setting overrides it.</summary>
        public static string dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void Quit() { Engine.quit = true; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>
        /// Finds only .xml or .txt files under dataPath/Resources and wraps them as a TextAsset,
        /// returning null otherwise. Unity's Resources.Load reads any asset type from the built
        /// Resources folders.
        /// </summary>
        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".xml", ".txt" })
            {
                string file = System.IO.Path.Combine(Application.dataPath, "Resources", path + ext);
                if (System.IO.File.Exists(file)) return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
            }
            return null;
        }
    }

    /// <summary>
    /// Saved data, kept in a file: PLAYERPREFS_FILE, or playerprefs.txt in the user's home folder
    /// under .runner-game/. One "key\ttype\tvalue" line an entry.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-game", "playerprefs.txt");
        static Dictionary<string, object> values;
        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (System.IO.File.Exists(path))
                    foreach (string line in System.IO.File.ReadAllLines(path))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string v = Uri.UnescapeDataString(p[2]);
                        values[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v) : (object)v;
                    }
                return values;
            }
        }
        internal static void Reload() { values = null; }
        /// <summary>
        /// Every SetInt, SetString and DeleteAll here rewrites the whole file at once, unlike
        /// Unity, which writes to disk on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Save()
        {
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            System.IO.File.WriteAllLines(path, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Value.ToString())));
        }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }
}
