using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Layout
{
    /// <summary>
    /// Stacks its active children from the top down, each below the one before by its collider's
    /// height, every frame and when asked.
    /// </summary>
    public class UIList : MonoBehaviour
    {
        private void Update()
        {
            OnReposition();
        }

        public void OnReposition()
        {
            float top = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (!child.gameObject.activeSelf)
                {
                    continue;
                }
                child.localPosition = new Vector3(child.localPosition.x, top, child.localPosition.z);
                BoxCollider box = child.GetComponent<BoxCollider>();
                if (box != null)
                {
                    top -= box.size.y;
                }
            }
        }
    }
}
