using System;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Assets.Scripts.Pages.Settings {
    /// <summary>
    /// Pop-up page where the user can buy the full version; it covers the whole screen and removes
    /// itself after a buy attempt.
    /// </summary>
    public class BuyFullPopUp : MonoBehaviour
    {
        public UIButtonSimple ButtonClose;
        public UIButtonLockable ButtonBuyFull;

        public UISprite BackgroundPage;

        #region Lifecycle

        private void Awake()
        {
            ButtonBuyFull.Click += BuyFullVersion;
            // Stretches the background to the screen in pixels so it blocks touches to the page
            // underneath.
            BackgroundPage.width = Screen.width;
            BackgroundPage.height = Screen.height;
        }

        #endregion

        #region Private

        private void BuyFullVersion(object sender, EventArgs eventArgs)
        {
            // Resets the button scale before the object is destroyed.
            ButtonBuyFull.transform.localScale = Vector3.one;
            // ReSharper disable once PossibleNullReferenceException
            ApplicationBase.FullVersionHelper.Buy(false, FullVersionHelperBase.PageForAioPopup.CurrentPage);
            // The pop-up is destroyed right after Buy is called, whatever that call's outcome.
            Destroy(gameObject);
        }

        #endregion
    }
}
