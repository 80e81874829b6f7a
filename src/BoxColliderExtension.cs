/// <summary>
/// Ways a box collider can be enlarged, including filling corners.
/// </summary>
public enum BoxColliderExtension
{
    None,
    Equally,
    FillCorner,
    EquallyAndFillCorner
}
