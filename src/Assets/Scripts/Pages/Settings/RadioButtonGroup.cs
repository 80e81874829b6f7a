/*
 * Settings control that turns an enum Value into a column of NGUI toggles acting as radio buttons.
 * Start enumerates every member of Value's enum type and adds one toggle per member from
 * RadioButtonPrefab. Each toggle is labelled from RadiobuttonsLabels or the member name, and
 * writes its member back to Value when it turns on. Start then sizes the background sprite from
 * the children's colliders. Value and RadiobuttonsLabels must be set before Start runs, since the
 * toggles are built only once there.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.Settings;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    [Serializable]
    public class RadioButtonGroup : SettingsControlBase<IComparable>
    {
        #region Public
        public GameObject RadioButtonPrefab;
        public UIList ContentList;
        public Dictionary<IComparable, string> RadiobuttonsLabels = new Dictionary<IComparable, string>();

        private const float ControlScaleHeight = 0.8f;
        private const float ContentPositionCoef = 0.5f;
        private readonly Dictionary<IComparable, UIToggle> _valueCheckboxesMap = new Dictionary<IComparable, UIToggle>();
        /// <summary>
        /// Shared across all groups and increased on each Start, so each group gets its own nonzero
        /// NGUI group number and selecting in one group never turns off toggles in another.
        /// </summary>
        private static int _lastGroupIndex = 1;


        #endregion

        #region Lifecycle

        private void Start() {
            // A null or non-enum Value logs an error and leaves the group empty.
            if (Value == null) {
                Debug.LogError("Value of SettingsRadioButtonGroup can not be null.");
                return;
            }
            if (!(Value is Enum)) {
                Debug.LogError("Value.GetType() of SettingsRadioButtonGroup must be Enum.");
                return;
            }
            Array values = Enum.GetValues(Value.GetType());
            int currentIndex = _lastGroupIndex;
            _lastGroupIndex++;
            for (int i = 0; i < values.Length; i++) {
                var value = (IComparable) values.GetValue(i);
                GameObject radiobuttonObject = NGUITools.AddChild(ContentList.gameObject, RadioButtonPrefab);
                UIToggle uiCheckbox = radiobuttonObject.GetComponent<UIToggle>();
                uiCheckbox.group = currentIndex;
                _valueCheckboxesMap.Add(value, uiCheckbox);
                // Written back to Value when this toggle turns on.
                uiCheckbox.onChange.Add(new EventDelegate(delegate
                {
                    if (uiCheckbox.value)
                    {
                        Value = value;
                    }
                }));
                // Toggles for other members are turned off; the one equal to Value keeps its
                // prefab state.
                if (!Value.Equals(value))
                {
                    uiCheckbox.value = false;
                }
                var uiLabel = uiCheckbox.gameObject.GetComponentInChildren<UILabel>();
                if (uiLabel != null)
                {
                    string text = value.ToString();
                    if (RadiobuttonsLabels.ContainsKey(value))
                    {
                        text = RadiobuttonsLabels[value];
                    }
                    uiLabel.text = text;
                    radiobuttonObject.name = (i + 1) + ". " + text;
                }
            }
            float totalHeight = 0;
            float maxWidth = 0;
            // Measures every child of ContentList, not only the toggles added above, and prefixes
            // each child's name with its zero-based index.
            for (int i = 0; i < ContentList.gameObject.transform.childCount; i++)
            {
                Transform child = ContentList.gameObject.transform.GetChild(i);
                child.name = i + ". " + child.name;
                BoxCollider box = child.GetComponent<BoxCollider>();
                if (box != null)
                {
                    totalHeight += box.size.y;
                    float newWidth = box.size.x;
                    if (newWidth > maxWidth)
                    {
                        maxWidth = newWidth;
                    }
                }
            }
            SetSize(new Vector3(maxWidth, totalHeight));
        }
        #endregion

        #region Private

        /// <summary>
        /// Example: three children with 200 x 60 colliders give a size of 200 x 180, so the sprite
        /// becomes 200 x 144 and the list moves to (-100, 60, -0.5).
        /// </summary>
        private void SetSize(Vector3 size) {
            var uiSprite = gameObject.GetComponent<UISprite>();
            uiSprite.width = (int) size.x;
            uiSprite.height = (int) (size.y*ControlScaleHeight);
            ContentList.transform.localPosition = new Vector3(-size.x*ContentPositionCoef, size.y*ContentPositionCoef - 30, -0.5f);
        }
        #endregion
    }
}
