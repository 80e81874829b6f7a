using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Settings
{
    /// <summary>
    /// A control of the settings panel holding a value of type T.
    /// </summary>
    public class SettingsControlBase<T> : MonoBehaviour
    {
        public T Value { get; set; }

        public void InitValue(T value)
        {
            Value = value;
        }
    }
}
