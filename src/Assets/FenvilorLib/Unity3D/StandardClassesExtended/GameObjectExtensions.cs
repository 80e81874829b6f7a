using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.StandardClassesExtended
{
    /// <summary>
    /// Extensions of Unity's GameObject.
    /// </summary>
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Destroys every child of the object.
        /// </summary>
        public static void RemoveAllChild(this GameObject gameObject)
        {
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Object.Destroy(gameObject.transform.GetChild(i).gameObject);
            }
        }
    }
}
