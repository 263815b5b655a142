// Stand-in for the Unity engine, not the engine: objects, components, behaviours and transforms,
// with only the members that src/, the start and the tests call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Copies the object with its children and components; see Host.Copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)Host.Copy((GameObject)(Object)original, position, rotation);

        /// <summary>False once the object has been destroyed, as Unity's.</summary>
        public static implicit operator bool(Object exists) => exists != null && !exists.destroyed;

        /// <summary>The components of type T on the scene's active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component
            => Host.objects.SelectMany(o => o.components.OfType<T>()).Where(c => c.live).ToArray();

        /// <summary>Takes effect at the end of the frame, or t seconds of scaled time later.</summary>
        public static void Destroy(Object obj, float t = 0f) => Host.DestroyLater(obj, t);

        internal Object Clone()
        {
            var copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            if (copy is MonoBehaviour b) b.awoken = b.started = false;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        /// <summary>Set on a prefab's root: Instantiate copies it, and it never runs itself.</summary>
        internal bool prefab;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && !transform.root.gameObject.prefab;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Host.AwakeAll(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && live && activeInHierarchy) Host.Awake(b);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        /// <summary>In the scene, not destroyed, and on an object active in its hierarchy.</summary>
        internal bool live => !destroyed && gameObject.live && gameObject.activeInHierarchy;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found) return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
            => GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Awake, Start, Update and the trigger messages are found by name, whatever their access.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.Schedule(this, methodName, time, 0f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.Owner == this);
    }

    /// <summary>Position and rotation are kept local to the parent; the world ones follow it.</summary>
    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Like Unity's, setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var (p, r) = (position, rotation);
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                (position, rotation) = (p, r);
            }
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        /// <summary>Turns forward toward the target; the only caller passes the world's up.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position);
    }
}
