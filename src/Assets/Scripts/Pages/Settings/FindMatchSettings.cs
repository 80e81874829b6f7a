/*
 * Builds the field size settings bar for the matching game. It has a title, a radio group of five
 * grid sizes from 3 X 2 to 5 X 4, and a done button that saves the size. Unlike the first two
 * bars, the title text is chosen once in Awake and cached in _titleText, so OpenSettings only
 * assigns it.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts.Localizer;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    public class FindMatchSettings : SettingsBar {
        private SystemLanguage _systemLanguage;
        private string _titleText;

        #region Lifecycle

        private void Awake()
        {
            var appLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            _systemLanguage = appLocalizer.IsDefaultValues() ? SystemLanguage.English : appLocalizer.GetCurrentLanguage();

            _titleText = _systemLanguage == SystemLanguage.Russian ? "Размер поля" : "Field size";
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

            RadioButtonGroup radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();
            // Each label key is an EnumFindMatchSize member; a member missing from this dictionary
            // would still get a toggle, labelled with its enum name.
            radioButtonGroup.InitValue(Application.AppOptions.FindMatchSize);

            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumFindMatchSize.Size3X2, "3 X 2"},
                {EnumFindMatchSize.Size4X2, "4 X 2"},
                {EnumFindMatchSize.Size4X3, "4 X 3"},
                {EnumFindMatchSize.Size4X4, "4 X 4"},
                {EnumFindMatchSize.Size5X4, "5 X 4"}
            };

            DoneButton doneButtonRange = SettingsHelper.AddControl<DoneButton>();
            doneButtonRange.UIButtonSimple.Click += delegate
            {
                if (IsAnimate)
                {
                    return;
                }
                // Here the size is saved before the analytics event is logged; the bar closes only
                // after both.
                Application.AppOptions.FindMatchSize = (EnumFindMatchSize) radioButtonGroup.Value;
                FlurryAgent.Instance.logEvent("changed_preferences_in_MemoryActivity");
                CloseBar();
                if (doneAction != null)
                {
                    doneAction.Invoke();
                }
            };

            // OpenBar comes last, after every control has been added.
            OpenBar();
        }

        #endregion

        #endregion
    }
}
