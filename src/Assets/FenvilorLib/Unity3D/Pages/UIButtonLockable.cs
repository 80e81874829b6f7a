namespace Assets.FenvilorLib.Unity3D.Pages
{
    /// <summary>
    /// The button of a locked feature, such as buying the full version.
    /// </summary>
    public class UIButtonLockable : UIButtonSimple
    {
    }
}
