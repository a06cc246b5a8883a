// Stand-in for Unity's engine, not Unity: the player loop (life cycle, frames, coroutines,
// deferred destroys, scene loads) and Instantiate's cloning, driven by the console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Stand-in only: what the host calls to build prefabs and run frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> live = new List<Component>();
        internal static List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Component> awakeQueue = new List<Component>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        internal static int frameCount;

        /// <summary>Destroys everything and clears the registries, as a fresh start of the program.</summary>
        public static void Reset()
        {
            roots.Clear();
            live.Clear();
            pendingDestroy.Clear();
            awakeQueue.Clear();
            coroutines.Clear();
            Object.byId.Clear();
            Object.nextId = 0;
            Resources.Clear();
            SceneManager.Clear();
            Time.Reset();
            frameCount = 0;
        }

        /// <summary>A prefab: an asset in no scene, never found, never given Awake, Start or Update.</summary>
        public static GameObject Asset(string name, params Type[] components) => new GameObject(name, true, components);

        /// <summary>The live root objects, the kept ones included.</summary>
        public static IEnumerable<GameObject> Roots => roots.ToList();

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            List<Component> due;
            while ((due = live.Where(c => !c.started && c.awoken && Object.Alive(c) && c.gameObject.activeInHierarchy).ToList()).Count > 0)
            {
                foreach (Component component in due)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }
            // Only Update runs each frame; Unity also calls FixedUpdate and LateUpdate, which this
            // stub never calls.
            foreach (Component component in live.Where(c => c.started).ToList())
            {
                if (Object.Alive(component) && component.gameObject.activeInHierarchy) Call(component, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            ProcessDestroys();
            SceneManager.LoadPending();
        }

        internal static IEnumerable<GameObject> LiveObjects() => roots.ToList().SelectMany(Hierarchy).Where(Object.Alive);

        /// <summary>The object and everything under it, inactive ones too.</summary>
        public static IEnumerable<GameObject> Hierarchy(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Hierarchy(c.gameObject)));

        internal static void Call(Component component, string name)
        {
            MethodInfo method = Method(component.GetType(), name);
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>Found on the most derived class that declares it, whatever its access.</summary>
        private static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                        null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Awake for the components of an active hierarchy that have not had it; held back while a scene is built.</summary>
        internal static void AwakeActive(GameObject go)
        {
            if (go.IsAsset || !go.activeInHierarchy) return;
            List<Component> waiting = Hierarchy(go).Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => !c.awoken && !awakeQueue.Contains(c)).ToList();
            if (building)
            {
                awakeQueue.AddRange(waiting);
                return;
            }
            Awaken(waiting);
        }

        private static void Awaken(List<Component> components)
        {
            foreach (Component component in components)
            {
                if (!component.awoken && Object.Alive(component) && component.gameObject.activeInHierarchy)
                {
                    component.awoken = true;
                    // Unity calls OnEnable right after Awake on an active component; this stub
                    // never calls OnEnable or OnDisable.
                    Call(component, "Awake");
                }
            }
        }

        internal static void BuildScene(Action builder)
        {
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            List<Component> queued = awakeQueue.ToList();
            awakeQueue.Clear();
            Awaken(queued);
        }

        /// <summary>Marks every object first, then calls OnDestroy, so events already skip them all.</summary>
        internal static void DestroyNow(IEnumerable<Object> objects)
        {
            List<Component> gone = new List<Component>();
            foreach (Object obj in objects.ToList())
            {
                if (obj is GameObject go && !go.destroyed)
                {
                    if (go.transform.parent is null) roots.Remove(go);
                    else go.transform.parent.children.Remove(go.transform);
                    foreach (GameObject g in Hierarchy(go))
                    {
                        g.destroyed = true;
                        gone.AddRange(g.components.Where(c => !gone.Contains(c)));
                    }
                }
                else if (obj is Component c && !c.destroyed && !gone.Contains(c))
                {
                    c.gameObject.components.Remove(c);
                    gone.Add(c);
                }
            }
            gone.ForEach(c => c.destroyed = true);
            foreach (Component component in gone.Where(c => c.awoken))
            {
                Call(component, "OnDestroy");
            }
            live.RemoveAll(c => c.destroyed);
        }

        private static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                List<Object> batch = pendingDestroy;
                pendingDestroy = new List<Object>();
                DestroyNow(batch);
            }
        }

        internal static void UnloadScene()
        {
            DestroyNow(roots.Where(r => !r.kept).ToList());
            ProcessDestroys();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        /// <summary>
        /// A new component for each one of the original (field initializers run), then the serialized
        /// fields copied, with references into the cloned hierarchy pointed at the clones.
        /// </summary>
        internal static GameObject Clone(GameObject original, Transform parent, bool placed, Vector3 position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneObject(original, map);
            clone.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    foreach (FieldInfo field in Serialization.Fields(from.GetType()))
                    {
                        field.SetValue(pair.Value, CopyValue(field.GetValue(from), map));
                    }
                }
            }
            if (!(parent is null)) clone.transform.SetParent(parent, false);
            if (placed) clone.transform.position = position;
            if (!clone.IsAsset) live.AddRange(Hierarchy(clone).SelectMany(g => g.components));
            AwakeActive(clone);
            return clone;
        }

        private static GameObject CloneObject(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = original.transform is RectTransform
                ? new GameObject(original.name, typeof(RectTransform))
                : new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActiveRaw(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            if (original.transform is RectTransform rect) ((RectTransform)copy.transform).sizeDelta = rect.sizeDelta;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.AddRaw(component.GetType());
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CloneObject(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                case UnityEventBase unityEvent:
                    UnityEventBase eventCopy = (UnityEventBase)Activator.CreateInstance(value.GetType());
                    // Every listener is copied, retargeted to the clone when its target lies in
                    // the cloned hierarchy; Unity copies only persistent listeners, so ones added
                    // with AddListener don't reach the clone there.
                    foreach (Delegate listener in unityEvent.listeners)
                    {
                        eventCopy.listeners.Add(listener.Target is Object target && map.TryGetValue(target, out Object newTarget)
                            ? Delegate.CreateDelegate(listener.GetType(), newTarget, listener.Method)
                            : listener);
                    }
                    return eventCopy;
                case IList list when value.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CopyValue(item, map));
                    }
                    return listCopy;
                default:
                    Type type = value.GetType();
                    if (type.IsPrimitive || type.IsEnum || value is string || type.IsValueType) return value;
                    object copy = Activator.CreateInstance(type, true);
                    foreach (FieldInfo field in Serialization.Fields(type))
                    {
                        field.SetValue(copy, CopyValue(field.GetValue(value), map));
                    }
                    return copy;
            }
        }
    }

    public class Coroutine
    {
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object current;
        private float waited;
        private int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Advance()
        {
            frame = Engine.frameCount;
            waited = 0;
            if (routine.MoveNext()) current = routine.Current;
            else done = true;
        }

        /// <summary>Stops with its MonoBehaviour or its object; a wait counts from the frame after it began.</summary>
        internal void Step()
        {
            if (done) return;
            // Only destruction of the owner or its object stops a coroutine here; in Unity,
            // deactivating the owner's GameObject also stops it, while this stub keeps stepping
            // it.
            if (!Object.Alive(owner) || !Object.Alive(owner.gameObject))
            {
                done = true;
                return;
            }
            if (frame == Engine.frameCount) return;
            // Any other yielded value, such as null, a Coroutine or an IEnumerator, resumes on the
            // next frame; Unity instead waits for a yielded Coroutine or IEnumerator to finish.
            if (current is WaitForSeconds wait)
            {
                waited += Time.deltaTime;
                if (waited < wait.seconds) return;
            }
            Advance();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
