/*
 * Done button control whose sprite and click button the settings bars wire up.
 */
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Settings;

namespace Assets.Scripts.Pages.Settings {
    internal class DoneButton : SettingsControlBase<object> {
        public UISprite Sprite;
        public UIButtonSimple UIButtonSimple;
    }
}
