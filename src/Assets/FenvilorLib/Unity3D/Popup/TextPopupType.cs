/*
 * Chooses whether a text popup fills the screen or is centered.
 */
namespace Assets.FenvilorLib.Unity3D.Popup
{
    public enum TextPopupType
    {
        FullScreenPopup,
        CenteredPopup,
    }
}
