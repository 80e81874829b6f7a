using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    /// <summary>
    /// Holds the sprite a button shows when it is not pressed.
    /// </summary>
    public class UIImageButtonSimple : MonoBehaviour
    {
        public string NormalSpriteName;
    }
}
