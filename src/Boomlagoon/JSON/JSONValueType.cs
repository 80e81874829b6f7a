using System;

namespace Boomlagoon.JSON
{
    /// <summary>
    /// The supported Value types
    /// </summary>
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }
}
