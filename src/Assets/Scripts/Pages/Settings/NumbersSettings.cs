/*
 * Builds the settings bar for the numbers range. It has a title cached in Awake in English or
 * Russian, a radio group of three ranges, and a done button. The done button saves the range, logs
 * an analytics event, closes the bar and runs the optional callback. Closing through the title
 * leaves the saved range untouched.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts.Localizer;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    public class NumbersSettings : SettingsBar {
        private SystemLanguage _systemLanguage;
        private string _titleText;

        #region Lifecycle

        private void Awake()
        {
            var appLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            _systemLanguage = appLocalizer.IsDefaultValues() ? SystemLanguage.English : appLocalizer.GetCurrentLanguage();

            _titleText = _systemLanguage == SystemLanguage.Russian ? "Диапазоны чисел" : "Range of Numbers";
        }

        #endregion

        #region Public

        #region Opening Settings

        public void OpenSettings(Action doneAction = null)
        {
            gameObject.SetActive(true);
            TitleButton titleButton = SettingsHelper.AddControl<TitleButton>();
            titleButton.Label.text = _titleText;
            titleButton.UIButtonSimple.Click += delegate { CloseBar(); };

            var radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();
            // The initial Value is the saved range, which also fixes the enum type the group
            // enumerates.
            radioButtonGroup.InitValue(Application.AppOptions.NumbersRange);

            // From11To20 is listed between the two ranges starting at 1, but the toggles follow
            // the enum's own order from Enum.GetValues, not this dictionary's.
            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumNumbersRange.From1To10, "1 - 10"}, 
                {EnumNumbersRange.From11To20, "11 - 20"},
                {EnumNumbersRange.From1To20, "1 - 20"}
            };

            DoneButton doneButtonNumbers = SettingsHelper.AddControl<DoneButton>();
            doneButtonNumbers.UIButtonSimple.Click += delegate
            {
                if (IsAnimate)
                {
                    return;
                }
                // Saved before the analytics event and before CloseBar, so doneAction sees the new
                // range.
                Application.AppOptions.NumbersRange = (EnumNumbersRange) radioButtonGroup.Value;
                FlurryAgent.Instance.logEvent("changed_preferences_in_NumbersActivity");
                CloseBar();
                if (doneAction != null)
                {
                    doneAction.Invoke();
                }
            };
            OpenBar();
        }

        #endregion

        #endregion
    }
}
