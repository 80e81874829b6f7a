using System;

namespace Boomlagoon.JSON
{
    /// <summary>
    /// The supported Value types
    /// </summary>
    public enum JSONValueType
    {
        /// <summary>
        /// Kind of value held by a JSON node.
        /// </summary>
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }
}
