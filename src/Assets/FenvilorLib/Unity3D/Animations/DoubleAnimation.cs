using System;

namespace Assets.FenvilorLib.Unity3D.Animations
{
    /// <summary>
    /// Moves a value from From to To over Duration; Tick gets the value every frame, the last one
    /// exactly To.
    /// </summary>
    public class DoubleAnimation
    {
        public TimeSpan Duration;
        public double From;
        public double To;

        public event Action<double> Tick;

        /// <summary>
        /// Raises Tick for the time since the storyboard began; true once To is reached.
        /// </summary>
        internal bool Step(double elapsedSeconds)
        {
            double progress = Math.Min(1, elapsedSeconds / Duration.TotalSeconds);
            if (Tick != null)
            {
                Tick(progress >= 1 ? To : From + (To - From) * progress);
            }
            return progress >= 1;
        }
    }
}
