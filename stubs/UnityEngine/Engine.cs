// Stand-in for the Unity engine's player loop: the part the host calls to run frames, build prefab
// assets and start a new scene. Unity has no public name for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scripts of every live object frame by frame, as Unity does.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Each frame adds a fixed 0.02 seconds to Time.time, so Run(1) is 50 frames; Unity's
        /// frames each take however long they really took.
        /// </summary>
        private const float FrameTime = 0.02f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Object> _pendingDestroys = new List<Object>();
        private static readonly List<CoroutineState> _coroutines = new List<CoroutineState>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static int _frame;

        /// <summary>
        /// A game object that is an asset: it and its children get no messages until Instantiate copies
        /// it.
        /// </summary>
        public static GameObject CreatePrefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.IsAsset = true;
            return prefab;
        }

        /// <summary>
        /// Runs one frame: Start for new behaviours, Update, coroutines, then the pending destroys.
        /// </summary>
        public static void RunFrame()
        {
            _frame++;
            Time.time = _frame * FrameTime;
            bool started = true;
            while (started)
            {
                started = false;
                foreach (Behaviour behaviour in LiveBehaviours())
                {
                    if (behaviour.IsEnabledCalled && !behaviour.IsStarted)
                    {
                        behaviour.IsStarted = true;
                        started = true;
                        Send(behaviour, "Start");
                    }
                }
            }
            foreach (Behaviour behaviour in LiveBehaviours())
            {
                if (behaviour.IsEnabledCalled && behaviour.IsStarted)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (CoroutineState coroutine in _coroutines.ToArray())
            {
                if (coroutine.ResumeFrame <= _frame && Time.time >= coroutine.ResumeTime - 0.0001f)
                {
                    _coroutines.Remove(coroutine);
                    Step(coroutine);
                }
            }
            _coroutines.RemoveAll(coroutine => !IsRunning(coroutine.Owner));
            while (_pendingDestroys.Count > 0)
            {
                Object obj = _pendingDestroys[0];
                _pendingDestroys.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        /// <summary>
        /// Runs frames for the given game time.
        /// </summary>
        public static void Run(float seconds)
        {
            int frames = (int) Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                RunFrame();
            }
        }

        /// <summary>
        /// Removes every object, as loading a new scene does, and restarts the clock.
        /// </summary>
        public static void Clear()
        {
            // Clear marks objects destroyed without sending OnDisable or OnDestroy, unlike a Unity
            // scene load, which sends both; prefab roots from CreatePrefab are removed with the
            // rest, while Unity keeps loaded assets across scenes.
            foreach (GameObject gameObject in Objects.ToArray())
            {
                if (gameObject.transform.parent == null)
                {
                    MarkDestroyed(gameObject);
                }
            }
            _pendingDestroys.Clear();
            _coroutines.Clear();
            _frame = 0;
            Time.time = 0;
        }

        internal static void Send(Behaviour behaviour, string message)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                // An exception from a message method is rethrown, with its own stack trace, to
                // whoever ran the frame or sent the message; Unity logs such an exception and goes
                // on with the other scripts.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }

        /// <summary>
        /// Sends Awake, OnEnable or OnDisable as the behaviour's active and enabled state asks.
        /// </summary>
        internal static void Refresh(Behaviour behaviour)
        {
            GameObject gameObject = behaviour.gameObject;
            bool active = !behaviour.IsDestroyed && gameObject.IsLive && gameObject.activeInHierarchy;
            if (active && !behaviour.IsAwoken)
            {
                behaviour.IsAwoken = true;
                Send(behaviour, "Awake");
                active = !behaviour.IsDestroyed && gameObject.activeInHierarchy;
            }
            if (active && behaviour.enabled && !behaviour.IsEnabledCalled)
            {
                behaviour.IsEnabledCalled = true;
                Send(behaviour, "OnEnable");
            }
            else if ((!active || !behaviour.enabled) && behaviour.IsEnabledCalled)
            {
                behaviour.IsEnabledCalled = false;
                Send(behaviour, "OnDisable");
            }
        }

        /// <summary>
        /// Copies a hierarchy as Unity copies a prefab. Public fields holding a value, a string, an
        /// Object or an array of those are copied, with references inside the hierarchy pointing at
        /// the copies; every other field keeps its initializer.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            root.transform.SetParent(parent);
            root.IsAsset = false;
            root.RefreshHierarchy();
            return root;
        }

        private static GameObject CopyTree(GameObject original, GameObject parent, Dictionary<Object, Object> copies)
        {
            // Every copy keeps its original's name, where Unity names the instantiated root
            // "name(Clone)"; GameObject.Find here therefore finds copies under their prefab names.
            var copy = new GameObject(original.name);
            if (parent == null)
            {
                copy.IsAsset = true;
            }
            else
            {
                copy.transform.SetParent(parent.transform);
            }
            copy.SetActiveSelf(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copies.Add(original, copy);
            copies.Add(original.transform, copy.transform);
            foreach (Component component in original.Components)
            {
                if (!(component is Transform))
                {
                    var componentCopy = (Component) Activator.CreateInstance(component.GetType());
                    copy.AddComponent(componentCopy);
                    copies.Add(component, componentCopy);
                }
            }
            foreach (Transform child in original.transform.Children)
            {
                CopyTree(child.gameObject, copy, copies);
            }
            return copy;
        }

        private static void CopyFields(Object original, Object copy, Dictionary<Object, Object> copies)
        {
            // Only public fields are copied here; Unity also copies private fields marked
            // SerializeField and List fields, which in this stub keep their initializers.
            foreach (FieldInfo field in original.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                if (field.IsInitOnly || !(type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)))
                {
                    continue;
                }
                object value = field.GetValue(original);
                var array = value as Array;
                if (array != null)
                {
                    Array arrayCopy = Array.CreateInstance(type, array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyOf(array.GetValue(i), copies), i);
                    }
                    value = arrayCopy;
                }
                field.SetValue(copy, CopyOf(value, copies));
            }
        }

        private static object CopyOf(object value, Dictionary<Object, Object> copies)
        {
            var obj = value as Object;
            Object copy;
            return (object) obj != null && copies.TryGetValue(obj, out copy) ? copy : value;
        }

        internal static void Destroy(Object obj)
        {
            if ((object) obj != null && !obj.IsDestroyed && !_pendingDestroys.Contains(obj))
            {
                _pendingDestroys.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.IsDestroyed)
            {
                return;
            }
            var gameObject = obj as GameObject;
            if (gameObject == null)
            {
                var component = (Component) obj;
                DestroyComponent(component);
                component.gameObject.Components.Remove(component);
                return;
            }
            var behaviours = new List<Behaviour>();
            CollectBehaviours(gameObject, behaviours);
            foreach (Behaviour behaviour in behaviours)
            {
                DestroyComponent(behaviour);
            }
            gameObject.transform.SetParent(null);
            MarkDestroyed(gameObject);
        }

        private static void DestroyComponent(Component component)
        {
            var behaviour = component as Behaviour;
            if (behaviour != null)
            {
                if (behaviour.IsEnabledCalled)
                {
                    behaviour.IsEnabledCalled = false;
                    Send(behaviour, "OnDisable");
                }
                if (behaviour.IsAwoken)
                {
                    Send(behaviour, "OnDestroy");
                }
            }
            component.IsDestroyed = true;
        }

        private static void CollectBehaviours(GameObject gameObject, List<Behaviour> behaviours)
        {
            foreach (Component component in gameObject.Components)
            {
                if (component is Behaviour)
                {
                    behaviours.Add((Behaviour) component);
                }
            }
            foreach (Transform child in gameObject.transform.Children)
            {
                CollectBehaviours(child.gameObject, behaviours);
            }
        }

        private static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.IsDestroyed = true;
            foreach (Component component in gameObject.Components)
            {
                component.IsDestroyed = true;
            }
            Objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.Children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Step(new CoroutineState { Owner = owner, Routine = routine });
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that much game time.
        /// </summary>
        private static void Step(CoroutineState coroutine)
        {
            if (!IsRunning(coroutine.Owner) || !coroutine.Routine.MoveNext())
            {
                return;
            }
            var wait = coroutine.Routine.Current as WaitForSeconds;
            coroutine.ResumeFrame = _frame + 1;
            coroutine.ResumeTime = wait != null ? Time.time + wait.Seconds : 0;
            _coroutines.Add(coroutine);
        }

        private static bool IsRunning(MonoBehaviour owner)
        {
            return owner != null && owner.gameObject.activeInHierarchy;
        }

        private static List<Behaviour> LiveBehaviours()
        {
            var behaviours = new List<Behaviour>();
            foreach (GameObject gameObject in Objects.ToArray())
            {
                if (gameObject.transform.parent == null && gameObject.IsLive)
                {
                    CollectBehaviours(gameObject, behaviours);
                }
            }
            return behaviours;
        }

        /// <summary>
        /// A message method declared on the type or a base type, public or not; the most derived wins.
        /// </summary>
        private static MethodInfo FindMessage(Type type, string message)
        {
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (_messages.TryGetValue(key, out method))
            {
                return method;
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (Type declaring = type; method == null && declaring != null; declaring = declaring.BaseType)
            {
                method = declaring.GetMethod(message, flags, null, Type.EmptyTypes, null);
            }
            _messages[key] = method;
            return method;
        }

        private class CoroutineState
        {
            public MonoBehaviour Owner;
            public IEnumerator Routine;
            public int ResumeFrame;
            public float ResumeTime;
        }
    }
}
