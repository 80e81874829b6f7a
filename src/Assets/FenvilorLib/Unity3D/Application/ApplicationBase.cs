using Assets.FenvilorLib.Unity3D.FullVersionHelper;
using Assets.FenvilorLib.Unity3D.Navigation;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Application
{
    /// <summary>
    /// The base of the program's start: it is reachable as Current once awake and opens the start
    /// page in Start.
    /// </summary>
    public class ApplicationBase : MonoBehaviour
    {
        public static ApplicationBase Current;

        /// <summary>
        /// The settings panel prefab that every settings bar copies.
        /// </summary>
        public GameObject SettingsPrefab;
        public NavigationPage StartPage;

        /// <summary>
        /// The full version helper on the application's object.
        /// </summary>
        public static FullVersionHelperBase FullVersionHelper
        {
            get { return Current.GetComponent<FullVersionHelperBase>(); }
        }

        public bool IsFullVersion
        {
            get { return FullVersionHelper.IsFullVersion; }
        }

        #region Lifecycle

        protected virtual void Awake()
        {
            Current = this;
        }

        protected virtual void Start()
        {
            StartPage.gameObject.SetActive(true);
            StartPage.OnNavigatedTo(null);
        }

        #endregion
    }
}
