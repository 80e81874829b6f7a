/*
 * Builds the addition range settings bar on demand. It has a title that closes without saving, a
 * radio group for the two addition ranges, and a done button that stores the choice. The interface
 * language is read once in Awake, so OpenSettings relies on Awake having set it. When the
 * localizer still has default values, the bar stays English.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts.Localizer;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    public class AdditionSettings : SettingsBar {
        private SystemLanguage _systemLanguage;

        #region Lifecycle

        private void Awake()
        {
            var appLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            _systemLanguage = appLocalizer.IsDefaultValues() ? SystemLanguage.English : appLocalizer.GetCurrentLanguage();
        }

        #endregion

        #region Public

        #region Opening Settings

        public void OpenSettings(Action doneAction = null)
        {
            gameObject.SetActive(true);
            TitleButton titleButton = SettingsHelper.AddControl<TitleButton>();
            titleButton.Label.text = "Range of Numbers";
            // Closing from the title leaves AdditionRange unchanged, since only the done handler
            // writes it.
            titleButton.UIButtonSimple.Click += delegate { CloseBar(); };

            RadioButtonGroup radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();
            radioButtonGroup.InitValue(Application.AppOptions.AdditionRange);

            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumAdditionRange.From0To5, "0 - 5"}, 
                {EnumAdditionRange.From0To10, "0 - 10"}
            };

            DoneButton doneButtonAddition = SettingsHelper.AddControl<DoneButton>();
            doneButtonAddition.UIButtonSimple.Click += delegate
            {
                if (IsAnimate)
                {
                    return;
                }
                FlurryAgent.Instance.logEvent("changed_preferences_in_AdditionActivity");
                // The unboxing cast holds because the group's Value starts as an EnumAdditionRange
                // and its toggles only assign members of that same enum type.
                Application.AppOptions.AdditionRange = (EnumAdditionRange) radioButtonGroup.Value;
                CloseBar();
                // doneAction runs after the new range is saved and the bar is closed, so callers
                // that reload see the new value.
                if (doneAction != null)
                {
                    doneAction.Invoke();
                }
            };
            if (_systemLanguage == SystemLanguage.Russian)
            {
                titleButton.Label.text = "Диапазоны чисел";
            }
            OpenBar();
        }

        #endregion

        #endregion
    }
}
