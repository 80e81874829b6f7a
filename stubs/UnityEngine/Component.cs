// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        internal void Attach(GameObject owner)
        {
            gameObject = owner;
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    /// <summary>
    /// A component that can be enabled; it gets Awake, OnEnable, Start, Update, OnDisable and
    /// OnDestroy as Unity sends them.
    /// </summary>
    public class Behaviour : Component
    {
        private bool _enabled = true;
        internal bool IsAwoken;
        internal bool IsEnabledCalled;
        internal bool IsStarted;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Engine.Refresh(this);
            }
        }
    }

    /// <summary>
    /// The base of scripts; it runs coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Position, scale and place in the hierarchy of a game object.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                SetParent(value);
                gameObject.RefreshHierarchy();
            }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        internal void SetParent(Transform newParent)
        {
            if (_parent != null)
            {
                _parent.Children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent.Children.Add(this);
            }
        }
    }
}
