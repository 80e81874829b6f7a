/*
 * Settings control with a label and a button, used as a clickable panel title.
 */
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Settings;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings
{
    internal class TitleButton : SettingsControlBase<object>
    {
        public UILabel Label;

        public UIButtonSimple UIButtonSimple;
    }
}
