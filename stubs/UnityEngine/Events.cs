// Stand-in for Unity's engine, not Unity: UnityEvent, the pointer interfaces and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        /// <summary>A listener whose target is a destroyed object is skipped, as Unity does.</summary>
        protected IEnumerable<T> Live<T>() where T : Delegate =>
            listeners.ToList().Where(l => !(l.Target is Object target) || Object.Alive(target)).Cast<T>();
    }

    /// <summary>
    /// Unlike Unity's UnityEvent, this class and its generic forms have no RemoveListener or
    /// RemoveAllListeners, so a listener, once added, stays; one whose target is destroyed is only
    /// skipped.
    /// </summary>
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in Live<UnityAction>()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in Live<UnityAction<T0>>()) call(arg0);
        }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => listeners.Add(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> call in Live<UnityAction<T0, T1>>()) call(arg0, arg1);
        }
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => listeners.Add(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> call in Live<UnityAction<T0, T1, T2>>()) call(arg0, arg1, arg2);
        }
    }

    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => listeners.Add(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            foreach (UnityAction<T0, T1, T2, T3> call in Live<UnityAction<T0, T1, T2, T3>>()) call(arg0, arg1, arg2, arg3);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Built with no arguments here; Unity's PointerEventData takes the EventSystem in its
    /// constructor.
    /// </summary>
    public class PointerEventData
    {
        public List<GameObject> hovered = new List<GameObject>();
        public Vector2 delta;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A scene is what the builder the host registered under its name makes.</summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pending;
        private static Scene active;

        /// <summary>Stand-in only.</summary>
        public static void AddBuilder(string name, Action builder) => builders[name] = builder;

        public static Scene GetActiveScene() => active;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void LoadPending()
        {
            string name = pending;
            pending = null;
            if (name == null) return;
            if (!builders.TryGetValue(name, out Action builder))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it has no builder.");
                return;
            }
            Engine.UnloadScene();
            active = new Scene { name = name };
            Engine.BuildScene(builder);
        }

        internal static void Clear()
        {
            builders.Clear();
            pending = null;
            active = default;
        }
    }
}
