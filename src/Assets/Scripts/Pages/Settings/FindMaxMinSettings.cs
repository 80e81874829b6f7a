/*
 * Builds the settings bar shared by the find-max and find-min games: a number range radio group, a
 * label, a three-way balloon count selector and a done button. While the bar is open, the balloon
 * count is kept in _enumCountBalloons. It is written to the options together with the range only
 * on done, so closing through the title discards both. The game type passed to OpenSettings only
 * selects the analytics event name.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts.Localizer;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    public class FindMaxMinSettings : SettingsBar {
        private SystemLanguage _systemLanguage;
        public GameObject TripleButtonSimplePrefab;
        /// <summary>
        /// Pending balloon choice; loaded from the saved options in AddTripleButtons and changed by
        /// the three buttons.
        /// </summary>
        private EnumCountBalloons _enumCountBalloons;
        private string _titleText;
        private string _balloonsLabelText;

        #region Lifecycle

        private void Awake()
        {
            var appLocalizer = ApplicationBase.Current.gameObject.GetComponent<AppLocalizer>();
            _systemLanguage = appLocalizer.IsDefaultValues() ? SystemLanguage.English : appLocalizer.GetCurrentLanguage();

            _titleText = _systemLanguage == SystemLanguage.Russian ? "Диапазоны чисел" : "Range of Numbers";
            _balloonsLabelText = _systemLanguage == SystemLanguage.Russian ? "Количество шаров" : "Air Balloons Amount";
        }

        #endregion

        #region Public

        #region Opening Settings

        public void OpenSettings(FindMaxMinPage.GameType gameType, Action doneAction = null)
        {
            gameObject.SetActive(true);

            TitleButton titleButton = SettingsHelper.AddControl<TitleButton>();
            titleButton.Label.text = _titleText;
            titleButton.UIButtonSimple.Click += delegate { CloseBar(); };

            var radioButtonGroup = SettingsHelper.AddControl<RadioButtonGroup>();
            radioButtonGroup.InitValue(Application.AppOptions.CompareRange);

            radioButtonGroup.RadiobuttonsLabels = new Dictionary<IComparable, string>
            {
                {EnumCompareRange.From1To10, "1 - 10"},
                {EnumCompareRange.From1To20, "1 - 20"},
                {EnumCompareRange.From1To50, "1 - 50"},
                {EnumCompareRange.From1To99, "1 - 99"}
            };

            var balloonsLabel = SettingsHelper.AddControl<SettingsLabel>();
            balloonsLabel.Label = _balloonsLabelText;

            // AddTripleButtons also resets _enumCountBalloons to the saved count, so an unsaved
            // choice from an earlier opening is dropped.
            AddTripleButtons();

            DoneButton doneButtonRange = SettingsHelper.AddControl<DoneButton>();
            doneButtonRange.UIButtonSimple.Click += delegate
            {
                if (IsAnimate)
                {
                    return;
                }
                Application.AppOptions.CompareRange = (EnumCompareRange) radioButtonGroup.Value;
                // The count comes from the pending field, not from the control, so it is whichever
                // balloon button was clicked last.
                Application.AppOptions.CountBalloons = _enumCountBalloons;
                // FindMax gives changed_preferences_in_ChooseMaxNumberActivity; any other game
                // type gives the min name.
                FlurryAgent.Instance.logEvent("changed_preferences_in_" +
                    (gameType == FindMaxMinPage.GameType.FindMax ? "ChooseMaxNumberActivity" : "ChooseMinNumberActivity"));
                CloseBar();
                if (doneAction != null)
                {
                    doneAction.Invoke();
                }
            };

            OpenBar();
        }

        #region FindMaxMin balloons counters settings

        /// <summary>
        /// Registers the triple button prefab, adds the control, and wires its buttons to the
        /// pending balloon count.
        /// </summary>
        private void AddTripleButtons()
        {
            // Set, not added, so that opening the bar again while it is open reuses the entry.
            SettingsHelper._prefabsDictionary[typeof (SettingsTripleButtonSimple)] = TripleButtonSimplePrefab;
            var tripleButton = SettingsHelper.AddControl<SettingsTripleButtonSimple>();
            _enumCountBalloons = Application.AppOptions.CountBalloons;
            // The buttons show the saved count from the start.
            tripleButton.CheckTripleButton(_enumCountBalloons);
            
            // Buttons 0, 1 and 2 select two, three and four balloons; each click only updates the
            // pending value and the highlighted button.
            tripleButton.ButtonSimple[0].Click += delegate
            {
                _enumCountBalloons = EnumCountBalloons.Balloons2;
                tripleButton.CheckTripleButton(_enumCountBalloons);
            };
            tripleButton.ButtonSimple[1].Click += delegate
            {
                _enumCountBalloons = EnumCountBalloons.Balloons3;
                tripleButton.CheckTripleButton(_enumCountBalloons);
            };
            tripleButton.ButtonSimple[2].Click += delegate
            {
                _enumCountBalloons = EnumCountBalloons.Balloons4;
                tripleButton.CheckTripleButton(_enumCountBalloons);
            };
        }

        #endregion

        #endregion

        #endregion
    }
}
