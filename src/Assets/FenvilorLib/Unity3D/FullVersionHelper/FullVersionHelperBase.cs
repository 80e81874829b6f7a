using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.FullVersionHelper
{
    /// <summary>
    /// Asks the store whether the full version is paid, and to buy it.
    /// </summary>
    public class FullVersionHelperBase : MonoBehaviour
    {
        /// <summary>
        /// The page that the all-in-one pop-up opens on.
        /// </summary>
        public enum PageForAioPopup
        {
            CurrentPage
        }

        private const string FullVersionProductId = "full_version";

        public bool IsFullVersion
        {
            get { return AppStore.IsPaid(FullVersionProductId); }
        }

        /// <summary>
        /// Starts the store's purchase of the full version; the all-in-one pop-up is not part of the
        /// game, so the arguments that concern it change nothing.
        /// </summary>
        public void Buy(bool showAioPopup, PageForAioPopup pageForAioPopup)
        {
            AppStore.Buy(FullVersionProductId);
        }
    }
}
