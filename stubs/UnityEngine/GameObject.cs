// Stand-in for the Unity engine's GameObject: a named node holding components and a transform.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A scene object. It is live, and so gets the engine's messages, unless its root is an asset.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool IsAsset;
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            Components.Add(transform);
            Engine.Objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool IsLive
        {
            get
            {
                Transform root = transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                return !IsDestroyed && !root.gameObject.IsAsset;
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.Objects)
            {
                if (gameObject.name == name && gameObject.IsLive && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }

        internal void SetActiveSelf(bool value)
        {
            _activeSelf = value;
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            RefreshHierarchy();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            AddComponent(component);
            RefreshHierarchy();
            return component;
        }

        internal void AddComponent(Component component)
        {
            component.Attach(this);
            Components.Add(component);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in Components)
            {
                var found = component as T;
                if (found != null && !component.IsDestroyed)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The component on this object first, then on its active descendants in order.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                if (child.activeInHierarchy)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// Calls the named method, public or not, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in Components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Engine.Send((MonoBehaviour) component, methodName);
                }
            }
        }

        /// <summary>
        /// Brings every behaviour below this object up to date with its active and enabled state.
        /// </summary>
        internal void RefreshHierarchy()
        {
            foreach (Component component in Components.ToArray())
            {
                var behaviour = component as Behaviour;
                if (behaviour != null)
                {
                    Engine.Refresh(behaviour);
                }
            }
            foreach (Transform child in transform.Children.ToArray())
            {
                child.gameObject.RefreshHierarchy();
            }
        }
    }
}
