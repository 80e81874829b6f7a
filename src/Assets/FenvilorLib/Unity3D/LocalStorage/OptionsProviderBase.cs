using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.LocalStorage
{
    /// <summary>
    /// Stores options as ints in PlayerPrefs, saved at once.
    /// </summary>
    public class OptionsProviderBase
    {
        /// <summary>
        /// The int stored under name, or the default's value when nothing was saved.
        /// </summary>
        protected int GetValueOrDefault(string name, Enum defaultValue)
        {
            return PlayerPrefs.GetInt(name, Convert.ToInt32(defaultValue));
        }

        protected void Save(string name, int value)
        {
            PlayerPrefs.SetInt(name, value);
            PlayerPrefs.Save();
        }
    }
}
