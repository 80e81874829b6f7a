/*
 * Results of checking a resource path: empty, valid, missing, or outside Resources.
 */
namespace Assets.FenvilorLib.Unity3D.ResourcesHelpers
{
    public enum PathStatus
    {
        EmptyPath,
        CorrectPath,
        FileDoesNotExist,
        OutsideOfResources
    }
}
