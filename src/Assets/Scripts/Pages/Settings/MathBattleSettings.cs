/*
 * Enums for the exercise settings. Each member's integer value holds a setting value, not an
 * ordinal.
 */
using Assets.FenvilorLib.Unity3D.Pages;

namespace Assets.Scripts.Pages.Settings
{
    /// <summary>
    /// Each value joins the grid's two sizes as digits, so Size4X3 is 43.
    /// </summary>
    public enum EnumFindMatchSize
    {
        Size3X2 = 32,
        Size4X2 = 42,
        Size4X3 = 43,
        Size4X4 = 44,
        Size5X4 = 54
    }

    public enum EnumCountBalloons
    {
        Balloons2 = 2,
        Balloons3 = 3,
        Balloons4 = 4
    }

    public enum EnumSubtractionRange
    {
        From0To5 = 5,
        From0To10 = 10,
        From0To20 = 20
    }

    public enum EnumAdditionRange
    {
        From0To5 = 5,
        From0To10 = 10
    }

    public enum EnumCompareRange
    {
        From1To10 = 10,
        From1To20 = 20,
        From1To50 = 50,
        From1To99 = 99
    }

    /// <summary>
    /// From11To20 holds its lower end, 11, while the other two members hold their upper end.
    /// </summary>
    public enum EnumNumbersRange
    {
        From1To10 = 10,
        From11To20 = 11,
        From1To20 = 20
    }

    public enum EnumAdvancedExerciseRange
    {
        From0To5 = 5,
        From0To10 = 10,
        From0To15 = 15,
        From0To20 = 20,
        From0To50 = 50,
        From0To100 = 100
    }
}
