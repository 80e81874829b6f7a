/// <summary>
/// Which screen or widget size a scale is based on.
/// </summary>
public enum ScaleMode
{
    ScreenWidth,
    ScreenHeight,
    MinOfWidthAndHeight,
    MaxOfWidthAndHeight,
    BasedOnOtherWidgetKeepingRatio,
}
