namespace Assets.Scripts.Localizer
{
    /// <summary>
    /// An enumerator defining the supported variable types
    /// </summary>
    public enum SerializeType
    {
        Int,
        Boolean,
        Color,
        Object,
        Vector2,
        Vector3,
        Vector4,
        Float,
        String,
        Enum,
        Curve
    };
}
