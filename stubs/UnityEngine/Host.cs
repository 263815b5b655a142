// Stand-in for the Unity engine, not the engine: the frame loop that a host program drives, with
// messages, Invokes, Destroys and scene loads in Unity's order, and the input, time, debug, cursor
// and application members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's own calls: Frame runs one frame, Hold says what input is held, Prefab makes an
    /// object that Instantiate copies; the host builds each loaded scene on SceneManager.sceneLoaded.
    /// </summary>
    public static class Host
    {
        internal sealed class Invocation
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;
            public float Rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>Seconds of scaled time since the host began; Invokes and delayed Destroys are due on it.</summary>
        static double clock;
        const double Slack = 1e-5;
        static bool inFrame;
        static string sceneToLoad;

        /// <summary>A new object outside the scene, with its children to come: copied by Instantiate, never run.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { prefab = true };
            objects.Remove(go);
            return go;
        }

        /// <summary>The keys and mouse buttons held this frame, by Unity's names ("w", "left shift", "space", "mouse 0"), and the mouse axes.</summary>
        public static void Hold(IEnumerable<string> keys, float mouseX = 0f, float mouseY = 0f) => Input.Hold(keys, mouseX, mouseY);

        /// <summary>One frame of the given seconds: Starts, triggers, Updates, due Invokes, then Destroys and a scene load.</summary>
        public static void Frame(float seconds)
        {
            inFrame = true;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var b in Running()) Start(b);
            Physics.Step();
            foreach (var b in Running())
            {
                Start(b);
                Send(b, "Update");
            }
            foreach (var call in invokes.Where(i => i.Due <= clock + Slack).OrderBy(i => i.Due).ToList())
            {
                if (!invokes.Contains(call)) continue;
                if (call.Rate > 0f) call.Due += call.Rate;
                else invokes.Remove(call);
                Send(call.Owner, call.Method);
            }
            foreach (var (obj, due) in doomed.ToList())
                if (due <= clock + Slack) Remove(obj);
            Input.EndFrame();
            inFrame = false;
            if (sceneToLoad != null) Load();
        }

        static IEnumerable<MonoBehaviour> Running() => objects.ToList()
            .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
            .Where(b => b.enabled && b.live);

        /// <summary>A load asked for during a frame happens at its end; one asked for between frames, at once.</summary>
        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
            if (!inFrame) Load();
        }

        static void Load()
        {
            var scene = new Scene(sceneToLoad);
            sceneToLoad = null;
            foreach (var o in objects.ToList()) Remove(o);
            invokes.Clear();
            doomed.Clear();
            Physics.Reset();
            SceneManager.Loaded(scene);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        static void Start(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Send(b, "Start");
        }

        /// <summary>Awakes the behaviours of an object and its children that are now first active.</summary>
        internal static void AwakeAll(GameObject go)
        {
            if (!go.live || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
            foreach (var child in go.transform.children.ToList()) AwakeAll(child.gameObject);
        }

        internal static void SendAll(GameObject go, string message, object arg)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        /// <summary>Calls the named method if the behaviour has one; like Unity, an exception in it is written out and the frame goes on.</summary>
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{message}: {e.InnerException.Message}");
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate)
            => invokes.Add(new Invocation { Owner = owner, Method = method, Due = clock + delay, Rate = rate });

        internal static void DestroyLater(Object obj, float delay)
        {
            var due = clock + delay;
            doomed[obj] = doomed.TryGetValue(obj, out var sooner) ? Math.Min(sooner, due) : due;
        }

        /// <summary>The object and its children leave the scene: no more messages, triggers, ray hits or Invokes.</summary>
        static void Remove(Object obj)
        {
            doomed.Remove(obj);
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
                go.transform.parent = null;
                objects.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
            invokes.RemoveAll(i => i.Owner.destroyed);
        }

        /// <summary>
        /// Copies the object with its children and components field by field; a field that points into
        /// the original's hierarchy points into the copy's. The copy is then awoken like a new object.
        /// </summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is Object target && map.TryGetValue(target, out var mapped))
                            field.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeAll(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public enum KeyCode { Space, Escape, Mouse0 }

    /// <summary>What the host says is held this frame; Down comes from the change since the last frame.</summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static float mouseX, mouseY;

        internal static void Hold(IEnumerable<string> keys, float x, float y)
        {
            held = new HashSet<string>(keys);
            (mouseX, mouseY) = (x, y);
        }

        internal static void EndFrame() => before = new HashSet<string>(held);

        static float Key(string name) => held.Contains(name) ? 1f : 0f;

        /// <summary>Horizontal is d minus a and Vertical is w minus s, as in Unity's default input settings.</summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            "Horizontal" => Key("d") - Key("a"),
            "Vertical" => Key("w") - Key("s"),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not set up"),
        };

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => held.Contains(name) && !before.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetMouseButton(int button) => GetKey("mouse " + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);

        static string Name(KeyCode key) => key == KeyCode.Mouse0 ? "mouse 0" : key.ToString().ToLowerInvariant();
    }

    public static class Time
    {
        /// <summary>The frame's seconds × timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>There is no console window or renderer: each call writes a line to standard output.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine($"DrawLine {start} to {end} {color}");
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
            => Console.WriteLine($"DrawRay {start} along {dir} {color} for {duration}s");
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends its run on it.</summary>
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
