namespace Assets.FenvilorLib.Unity3D.Input
{
    /// <summary>
    /// A finger or other point touching the screen.
    /// </summary>
    public class Pointer
    {
    }
}
