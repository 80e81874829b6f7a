// Stand-in for the Unity engine's UnityEngine.Object: the base of every scene object and asset.
namespace UnityEngine
{
    /// <summary>
    /// Base of game objects and components; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        private string _name;

        /// <summary>
        /// The object's name; a component's is its game object's.
        /// </summary>
        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        internal bool IsDestroyed;

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Engine.Copy(original, parent);
        }

        /// <summary>
        /// Destroys a game object with its children, or a single component, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static bool operator ==(Object left, Object right)
        {
            bool leftNull = (object) left == null || left.IsDestroyed;
            bool rightNull = (object) right == null || right.IsDestroyed;
            if (leftNull || rightNull)
            {
                return leftNull && rightNull;
            }
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(Object left, Object right)
        {
            return !(left == right);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
