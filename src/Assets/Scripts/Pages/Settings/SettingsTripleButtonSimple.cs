/*
 * Highlights the button whose label matches the current balloon count by swapping sprite names.
 * Awake caches each button's sprite and image-button components in parallel arrays and takes the
 * base sprite name from the first button. CheckTripleButton compares each label's text with the
 * count's integer value and sets either the pressed or the base sprite.
 */
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Settings;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings
{
    internal class SettingsTripleButtonSimple : SettingsControlBase<object>
    {
        private const string PressedString = "_pressed";
        public UIButtonSimple[] ButtonSimple;
        public UILabel[] ButtonLabels;

        private UISprite[] _buttonSprites;
        private UIImageButtonSimple[] _buttonImagesSimple;

        private string _normalSpriteName;

        private void Awake()
        {
            _buttonSprites = new UISprite[ButtonSimple.Length];
            _buttonImagesSimple = new UIImageButtonSimple[ButtonSimple.Length];

            var i = 0;
            foreach (var button in ButtonSimple)
            {
                _buttonSprites[i] = button.GetComponent<UISprite>();
                _buttonImagesSimple[i] = button.GetComponent<UIImageButtonSimple>();
                i++;
            }
            // Read once from button 0, so every button shares this base name.
            _normalSpriteName = _buttonSprites[0].spriteName;
        }

        public void CheckTripleButton(EnumCountBalloons enumCountBalloons)
        {
            var i = 0;
            // Labels pair with buttons by index, so ButtonLabels must follow ButtonSimple's order
            // and be no longer.
            foreach (var buttonLabel in ButtonLabels)
            {
                // Example: Balloons3 gives "3". The button labelled 3 gets the base name plus
                // "_pressed", and each other button gets the base name.
                if (buttonLabel.text == ((int)enumCountBalloons).ToString())
                {
                    _buttonSprites[i].spriteName = _normalSpriteName + PressedString;
                    // Also stored as NormalSpriteName, so the image button's idle sprite matches
                    // the highlight.
                    _buttonImagesSimple[i].NormalSpriteName = _buttonSprites[i].spriteName;
                }
                else
                {
                    _buttonSprites[i].spriteName = _normalSpriteName;
                    _buttonImagesSimple[i].NormalSpriteName = _buttonSprites[i].spriteName;
                }
                i++;
            }
        }
    }
}
