/*
 * Builds the settings bar for the advanced exercise range. It has a title that closes without
 * saving, a radio group of six ranges from 0 - 5 up to 0 - 100, and a done button that stores the
 * pick and then runs the caller's callback. The language is fixed in Awake. For Russian, only the
 * title changes: it is set in English first and swapped just before OpenBar.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts.Localizer;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    public class AdvancedExerciseSettings : SettingsBar {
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
            titleButton.UIButtonSimple.Click += delegate { CloseBar(); };

            // The saved range becomes the group's initial Value, which decides which toggle starts
            // selected and which enum type the group enumerates.
            RadioButtonGroup radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();
            radioButtonGroup.InitValue(Application.AppOptions.AdvancedExerciseRange);

            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumAdvancedExerciseRange.From0To5, "0 - 5"}, 
                {EnumAdvancedExerciseRange.From0To10, "0 - 10"}, 
                {EnumAdvancedExerciseRange.From0To15, "0 - 15"}, 
                {EnumAdvancedExerciseRange.From0To20, "0 - 20"}, 
                {EnumAdvancedExerciseRange.From0To50, "0 - 50"}, 
                {EnumAdvancedExerciseRange.From0To100, "0 - 100"}
            };

            DoneButton doneButtonNumbers = SettingsHelper.AddControl<DoneButton>();
            doneButtonNumbers.UIButtonSimple.Click += delegate
            {
                // Clicks that arrive while IsAnimate is true are dropped, so nothing is saved
                // mid-animation.
                if (IsAnimate)
                {
                    return;
                }
                FlurryAgent.Instance.logEvent("changed_preferences_in_AdvancedExcerciseActivity");
                Application.AppOptions.AdvancedExerciseRange = (EnumAdvancedExerciseRange) radioButtonGroup.Value;
                CloseBar();
                if (doneAction != null)
                {
                    doneAction.Invoke();
                }
            };
            // Only the title is localized; the range labels are digits and read the same in both
            // languages.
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
