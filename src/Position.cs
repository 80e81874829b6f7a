/// <summary>
/// The four screen corners.
/// </summary>
public enum Position
{
    LeftTop,
    RightTop,
    LeftBottom,
    RightBottom
}
