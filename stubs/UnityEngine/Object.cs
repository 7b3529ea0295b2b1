// Stand-in for the Unity engine (not Unity itself): objects, components, transforms and coroutines,
// only the members the scripts in src/ call. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // The cast to GameObject throws InvalidCastException when a component is passed, where
            // Unity clones its GameObject and returns the matching component.
            return (T)(Object)Engine.Clone((GameObject)(Object)original, parent, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored here; Unity applies it.
            return (T)(Object)Engine.Clone((GameObject)(Object)original, null, position);
        }

        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>
        /// A null name stays null, where Unity names the object "New Game Object".
        /// </summary>
        public GameObject(string name = null, params Type[] types)
        {
            this.name = name;
            Type transformType = types.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Engine.Attach(this, transformType);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != transformType))
            {
                AddComponent(t);
            }
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Engine.AwakeTree(this);
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = Engine.Attach(this, type);
            if (activeInHierarchy)
            {
                Engine.Awake(c);
            }
            return c;
        }

        /// <summary>
        /// Inactive children are searched too, while Unity by default returns only components on
        /// active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        // Called on a component copied by Instantiate, so that it owns what must not be shared.
        internal virtual void OnCopied()
        {
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(routine, this);
        }

        // As in the engine, only the behaviour that started a routine can stop it.
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.stopped = true;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool stopped;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Parent scale and rotation are ignored: world position is the plain sum of local
            // positions, where Unity applies both.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform Find(string childName)
        {
            // Only direct children with exactly this name match; Unity also accepts a path with
            // '/'.
            return children.FirstOrDefault(c => c.gameObject.name == childName);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return point - position;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
