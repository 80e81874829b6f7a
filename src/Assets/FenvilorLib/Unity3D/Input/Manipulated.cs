using System.Collections.Generic;

namespace Assets.FenvilorLib.Unity3D.Input
{
    /// <summary>
    /// Raised with the pointers involved in a manipulation.
    /// </summary>
    public delegate void ManipulatedEventHandler(object sender, List<Pointer> args);

    /// <summary>
    /// Action of the <see cref="Pointer"/> point
    /// </summary>
    public enum PointerActionEnum
    {
        /// <summary>
        /// Screen touched
        /// </summary>
        Down,
        /// <summary>
        /// Some finger removed the screen
        /// </summary>
        Up,
        /// <summary>
        /// Some finger has changed its position on the screen
        /// </summary>
        Move,
    };
}
