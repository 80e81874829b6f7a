/*
 * Fills the shared settings panel with a subtraction range picker and opens it. Awake picks the
 * display language once. OpenSettings adds a title, a radio group preset to the stored range and a
 * done button, then slides the panel in. Pressing done saves the chosen range, closes the panel
 * and runs the caller's callback.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Localizer;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Settings;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings
{
    public class SubtractionSettings : SettingsBar
    {
        private SystemLanguage _systemLanguage;

        private void Awake()
        {
            var appLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            // Falls back to English while the localizer still holds its default values.
            _systemLanguage = appLocalizer.IsDefaultValues()
                ? SystemLanguage.English
                : appLocalizer.GetCurrentLanguage();
        }

        public void OpenSettings(Action doneAction)
        {
            // Activating first runs SettingsBar.OnEnable, which builds the new SettingsHelper that
            // the controls below are added to.
            gameObject.SetActive(true);

            var titleButton = SettingsHelper.AddControl<TitleButton>();
            titleButton.Label.text = "Range of Numbers";
            // The title also works as a close button.
            titleButton.UIButtonSimple.Click += (sender, args) => CloseBar();

            var radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();

            radioButtonGroup.InitValue(Application.AppOptions.SubtractionRange);
            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumSubtractionRange.From0To5, "0 - 5"},
                {EnumSubtractionRange.From0To10, "0 - 10"},
                {EnumSubtractionRange.From0To20, "0 - 20"},
            };

            var doneButton = SettingsHelper.AddControl<DoneButton>();
            doneButton.UIButtonSimple.Click += (sender, args) =>
            {
                // Presses during a slide are ignored, so a range cannot be saved and the panel
                // closed twice.
                if (!IsAnimate)
                {
                    FlurryAgent.Instance.logEvent("changed_preferences_in_SubtractionActivity");
                    // The cast works because every radio label key is an EnumSubtractionRange.
                    Application.AppOptions.SubtractionRange = (EnumSubtractionRange)radioButtonGroup.Value;
                    CloseBar();
                    if (doneAction != null)
                    {
                        doneAction();
                    }
                }
            };

            // Only Russian has a translated title. Other languages keep the English text.
            if (_systemLanguage == SystemLanguage.Russian)
            {
                titleButton.Label.text = "Диапазоны чисел";
            }

            OpenBar();
        }
    }
}
