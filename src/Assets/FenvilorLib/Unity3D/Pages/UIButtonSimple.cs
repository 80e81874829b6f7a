using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    /// <summary>
    /// A button that raises Click when NGUI sends it OnClick.
    /// </summary>
    public class UIButtonSimple : MonoBehaviour
    {
        public event EventHandler Click;

        private void OnClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
