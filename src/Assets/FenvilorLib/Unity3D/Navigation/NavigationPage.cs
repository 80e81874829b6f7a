using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Navigation
{
    /// <summary>
    /// A page of the program; it is told when it is navigated to.
    /// </summary>
    public class NavigationPage : MonoBehaviour
    {
        public virtual void OnNavigatedTo(object arg)
        {
        }
    }
}
