using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Layout;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Settings
{
    /// <summary>
    /// The settings panel: adds copies of the registered control prefabs to its list.
    /// </summary>
    public class SettingsHelper : MonoBehaviour
    {
        public Dictionary<Type, GameObject> _prefabsDictionary = new Dictionary<Type, GameObject>();
        public UISprite Background;
        public UIList SettingsList;

        /// <summary>
        /// Adds a copy of the prefab registered for T under the list and returns its T.
        /// </summary>
        public T AddControl<T>() where T : Component
        {
            GameObject control = NGUITools.AddChild(SettingsList.gameObject, _prefabsDictionary[typeof(T)]);
            return control.GetComponent<T>();
        }
    }
}
