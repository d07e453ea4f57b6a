// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the game's scripts and the host call. The
// scene is the list of live GameObjects that Frames.Run plays frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool Dead(Object o) => o is null || o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || b is null) && Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Clones the GameObject with copies of its components into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.active = original.active;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // Only the root's components are copied here, and shallowly; Unity's Instantiate
            // clones the child objects as well.
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                copy.Add(component.CopyTo(copy));
            }
            return copy;
        }

        /// <summary>
        /// Destruction takes effect at once in this stub, whereas Unity delays it to the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && !obj.destroyed)
            {
                foreach (var child in gameObject.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                gameObject.transform.SetParent(null);
                gameObject.components.ForEach(c => c.destroyed = true);
                Frames.objects.Remove(gameObject);
            }
            // A destroyed component is only flagged here and stays in its object's list, so
            // GetComponent can still return it; Unity removes it from the GameObject.
            if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        public static void Destroy(Object obj, float t) => Frames.After(obj, t, () => Destroy(obj));

        public static void DestroyObject(Object obj) => Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Frames.objects.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Frames.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable message is sent here, unlike Unity when an object's active
        /// state changes.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            components.Add(component);
            Frames.Send(component, "Awake");
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => Frames.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named coroutine up to its first yield now, the rest as its waits end.</summary>
        public void StartCoroutine(string methodName) => Frames.Resume(this, (System.Collections.IEnumerator)Frames.Call(this, methodName));

        public void Invoke(string methodName, float time) => Frames.After(this, time, () => Frames.Send(this, methodName));
    }

    public class Transform : Component
    {
        Vector3 worldPosition;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>The world position; children move with it.</summary>
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                var moved = value - worldPosition;
                worldPosition = value;
                children.ForEach(c => c.position += moved);
            }
        }

        /// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }
}
