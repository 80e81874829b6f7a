namespace Assets.Scripts.Localizer
{
    /// <summary>
    /// An enumerator defining the supported variable types
    /// </summary>
    public enum SerializeType
    {
        /// <summary>
        /// Each entry names a value type the serializer can store.
        /// </summary>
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
