/*
 * Slides a settings side panel in from the right edge of the screen and back out, and fills it
 * from the app-wide settings prefab. Each enable rebuilds the content and makes the panel a third
 * of the screen wide. OpenBar and CloseBar run a half-second Storyboard that moves the panel
 * between a hidden X and an open X. IsAnimate ignores new open or close requests while a slide
 * runs. Disabling the object destroys the storyboard, the content and any purchase popup.
 * Subclasses add controls through SettingsHelper and then call OpenBar.
 */
using System;
using Assets.FenvilorLib.Unity3D.Animations;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Settings;
using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings
{
    public class SettingsBar : MonoBehaviour
    {
        private readonly TimeSpan _barAnimationTime = TimeSpan.FromMilliseconds(500);
        public UIButtonSimple BackGroundPageButton;
        public GameObject ButtonTitlePrefab;
        public GameObject DoneButtonPrefab;
        public GameObject RadioButtonGroupPrefab;
        public GameObject SettingsLabelPrefab;
        public GameObject BuyFullPopUpPrefab;
        /// <summary>
        /// Component on the current content instance. It is null from OnDisable until the next
        /// OnEnable.
        /// </summary>
        protected SettingsHelper SettingsHelper;
        /// <summary>
        /// True from the start of a slide until its storyboard completes or the object is disabled.
        /// </summary>
        protected bool IsAnimate = false;

        private GameObject _settingsPrefab = null;
        /// <summary>
        /// Panel centre X when hidden and when open. Both are computed by InitHelper from the
        /// screen width.
        /// </summary>
        private float _settingsBarDefaultPosition;
        private float _settingsBarFinishPosition;

        private Storyboard _storyBoard;
        private Transform _cashTransform;
        /// <summary>
        /// Purchase popup that OpenBar creates when the app is not the full version.
        /// </summary>
        private GameObject _buyFullPopUp;

        private void OnEnable()
        {
            // Content is rebuilt before the transform is cached, and both are needed before
            // OpenBar can animate.
            InitHelper();
            _cashTransform = transform;
        }

        private void OnDisable()
        {
            if (_storyBoard != null)
            {
                // Unity treats a destroyed object as null, so the next slide adds a new Storyboard
                // without the old Completed handlers.
                Destroy(_storyBoard);
            }
            gameObject.SetActive(false);
            
            // Puts the panel back at its hidden position for the next open.
            _cashTransform.localPosition = new Vector3(_settingsBarDefaultPosition, 0, 0);
            BackGroundPageButton.gameObject.SetActive(false);
            IsAnimate = false;
            SettingsHelper = null;
            Destroy(_settingsPrefab);
            if (_buyFullPopUp != null)
            {
                Destroy(_buyFullPopUp);
            }
        }

        private void Start()
        {
            // Tapping the background button closes the panel, unless a slide is already running.
            BackGroundPageButton.Click += (sender, args) =>
            {
                if (IsAnimate)
                {
                    return;
                }

                CloseBar();
            };
        }

        protected void OpenBar()
        {
            if (IsAnimate)
            {
                return;
            }

            // The full version shows the background button as a close target. Otherwise the
            // purchase popup appears, and its buttons close the panel. The panel slides in in both
            // cases.
            if (ApplicationBase.Current.IsFullVersion)
            {
                BackGroundPageButton.gameObject.SetActive(true);
            }
            else
            {
                ShowBuyFullPopUp();
            }

            PanelShiftAnimation(_settingsBarDefaultPosition, _settingsBarFinishPosition, false);
        }

        private void ShowBuyFullPopUp()
        {
            // The popup is added under the panel's parent, not under the panel, so clearing the
            // panel's children leaves it in place.
            _buyFullPopUp = NGUITools.AddChild(_cashTransform.parent.gameObject, BuyFullPopUpPrefab);
            if (_buyFullPopUp != null)
            {
                var buyFullPopup = _buyFullPopUp.GetComponent<BuyFullPopUp>();

                buyFullPopup.ButtonBuyFull.Click += (sender, args) =>
                {
                    CloseBar();
                };

                buyFullPopup.ButtonClose.Click += (sender, args) =>
                {
                    // The close button also destroys the popup. After the buy button, the popup is
                    // destroyed by OnDisable when the closed panel deactivates.
                    CloseBar();
                    Destroy(_buyFullPopUp);
                };
            }
        }

        protected void CloseBar()
        {
            if (IsAnimate)
            {
                return;
            }
            
            // Passing closing=true makes the completion handler deactivate the panel.
            PanelShiftAnimation(_settingsBarFinishPosition, _settingsBarDefaultPosition, true);
        }

        private void InitHelper()
        {
            if (_settingsPrefab != null)
            {
                gameObject.RemoveAllChild();
            }
            _settingsPrefab = null;
            SettingsHelper = null;

            // A new instance of the app-wide settings prefab becomes the panel's content.
            _settingsPrefab = NGUITools.AddChild(gameObject, ApplicationBase.Current.SettingsPrefab);
            SettingsHelper = _settingsPrefab.GetComponent<SettingsHelper>();


            // Registers the prefab for each control type. Dictionary.Add throws on a duplicate
            // key, so each instance may register each type only once.
            SettingsHelper._prefabsDictionary.Add(typeof(TitleButton), ButtonTitlePrefab);
            SettingsHelper._prefabsDictionary.Add(typeof(DoneButton), DoneButtonPrefab);
            SettingsHelper._prefabsDictionary.Add(typeof(RadioButtonGroup), RadioButtonGroupPrefab);
            SettingsHelper._prefabsDictionary.Add(typeof(SettingsLabel), SettingsLabelPrefab);

            // Stretching is turned off so the fixed size set below is kept.
            SettingsHelper.Background.GetComponent<UIStretch>().enabled = false;
            
            SettingsHelper.Background.width = (int) (Screen.width / 3.0f);
            SettingsHelper.Background.height = Screen.height;

            var halfWidth = SettingsHelper.Background.width / 2.0f;
            
            // Example on a 1200-wide screen: background 400, halfWidth 200, hidden X 800, open X
            // 400, a shift of exactly one panel width.
            _settingsBarDefaultPosition = Screen.width / 2.0f + halfWidth;
            _settingsBarFinishPosition = Screen.width / 2.0f - halfWidth;
        }

        private void PanelShiftAnimation(float from, float to, bool closing)
        {
            // Set before the storyboard starts. It is cleared by the Completed handler or by
            // OnDisable.
            IsAnimate = true;
            SettingsHelper.SettingsList.OnReposition();

            // A storyboard that is still alive is reused. A destroyed one compares equal to null
            // and is replaced.
            if (_storyBoard == null)
            {
                _storyBoard = gameObject.AddComponent<Storyboard>();
                _storyBoard.IsDestroyOnStop = true;
            }

            var animationX = new DoubleAnimation
            {
                Duration = _barAnimationTime,
                From = from,
                To = to
            };

            // Each tick moves only X and keeps Y and Z at 0. The list is repositioned each time.
            animationX.Tick += value =>
            {
                _cashTransform.localPosition = new Vector3((float)value, 0, 0);
                SettingsHelper.SettingsList.OnReposition();
            };

            // Deactivating the panel runs OnDisable, which sets SettingsHelper to null. That is
            // why the helper is checked before the final reposition.
            _storyBoard.Completed += (sender, args) =>
            {
                if (closing)
                {
                    gameObject.SetActive(false);
                    BackGroundPageButton.gameObject.SetActive(false);
                }

                IsAnimate = false;
                if (SettingsHelper != null)
                {
                    SettingsHelper.SettingsList.OnReposition();
                }
            };

            _storyBoard.Children.Add(animationX);

            _storyBoard.Begin();
        }
    }
}
