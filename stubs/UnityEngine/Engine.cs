// Stand-in for the Unity engine (not Unity itself): the frame loop that the host (example/) drives.
// A scene is made by the host's builder; Awake, Start, Update and coroutines run as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Builds the named scene's objects; Awake runs for them once it returns.
        public static Action<string> SceneBuilder;
        // What the scripts threw in this run, as the engine would log and go on.
        public static readonly List<Exception> Exceptions = new List<Exception>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        static bool building;
        internal static string activeScene = "";

        public static IReadOnlyList<GameObject> SceneObjects => objects;

        public static void LoadScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        // Takes an object and its children out of the scene: it serves as a prefab to Instantiate.
        public static void MakePrefab(GameObject prefab)
        {
            foreach (GameObject g in Tree(prefab)) objects.Remove(g);
        }

        public static void Frame()
        {
            if (pendingScene != null)
            {
                activeScene = pendingScene;
                pendingScene = null;
                objects.Clear();
                coroutines.Clear();
                building = true;
                SceneBuilder(activeScene);
                building = false;
                foreach (GameObject g in objects.ToList()) AwakeTree(g);
            }
            List<Component> live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Component c in live.Where(c => !c.started && c.awoken && Enabled(c)))
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (Component c in live.Where(c => c.started && Enabled(c) && c.gameObject.activeInHierarchy))
            {
                Call(c, "Update");
            }
            // A coroutine moves one step each frame whatever it yields, so WaitForSeconds and
            // other yield instructions are not waited on as they are in Unity.
            foreach (Coroutine co in coroutines.ToList())
            {
                Step(co);
            }
            coroutines.RemoveAll(co => co.stopped);
            // A destroyed object only leaves the scene here; unlike in Unity, references to it do
            // not compare equal to null afterwards.
            foreach (Object o in destroyed)
            {
                if (o is GameObject g)
                {
                    g.transform.SetParent(null, false);
                    MakePrefab(g);
                }
                else if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
            }
            destroyed.Clear();
            Input.EndFrame();
        }

        internal static Coroutine StartCoroutine(IEnumerator routine, MonoBehaviour owner)
        {
            var co = new Coroutine { routine = routine, owner = owner };
            Step(co);
            if (!co.stopped) coroutines.Add(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.stopped) return;
            try
            {
                if (!co.routine.MoveNext()) co.stopped = true;
            }
            catch (Exception e)
            {
                co.stopped = true;
                Report(e);
            }
        }

        static bool Enabled(Component c)
        {
            return !(c is Behaviour b) || b.enabled;
        }

        internal static Component Attach(GameObject owner, Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = owner;
            owner.components.Add(c);
            return c;
        }

        internal static void Awake(Component c)
        {
            if (building || c.awoken) return;
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (GameObject g in Tree(root).Where(g => g.activeInHierarchy))
            {
                foreach (Component c in g.components.ToList()) Awake(c);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
            {
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent, Vector3? position)
        {
            GameObject copy = CopyTree(original);
            copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original)
        {
            // The copy keeps the original's name, where Unity adds "(Clone)".
            var copy = new GameObject(original.name, original.transform.GetType());
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            if (original.transform is RectTransform rect) ((RectTransform)copy.transform).sizeDelta = rect.sizeDelta;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone is shallow: fields that pointed into the original tree still
                // point there, where Unity remaps them to the copy.
                var clone = (Component)c.Copy();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                clone.OnCopied();
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>
        /// Only Awake, Start and Update are called here; OnEnable, OnDisable, LateUpdate, OnDestroy
        /// and Unity's other messages never run.
        /// </summary>
        static void Call(Component c, string method)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, method)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // Logs what a script threw and keeps it in Exceptions; the game goes on.
        public static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}
