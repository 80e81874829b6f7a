/*
 * At Start, copies the Label string set in the inspector into the first UILabel on this object or
 * its children. Logs an error if there is none.
 */
using Assets.FenvilorLib.Unity3D.Settings;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings
{
    public class SettingsLabel : MonoBehaviour
    {
        public string Label;

        private UILabel _uiLabel;

        private void Start()
        {
            _uiLabel = gameObject.GetComponentInChildren<UILabel>();
            if (_uiLabel == null)
            {
                Debug.LogError("SettingsLabel can`t find UILabel.");
                return;
            }
            
            _uiLabel.text = Label;
        }
    }
}
