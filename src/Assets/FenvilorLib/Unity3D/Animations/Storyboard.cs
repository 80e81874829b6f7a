/*
 * Steps every child animation each frame with the time since Begin, and stops once all of them
 * report their end. It then raises Completed and, if asked, removes itself. Nothing moves until
 * Begin is called, and calling Begin again restarts the clock from zero. An empty Children list
 * counts as finished on the first frame after Begin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Animations
{
    /// <summary>
    /// Runs its child animations frame by frame from Begin and raises Completed once all have run.
    /// </summary>
    public class Storyboard : MonoBehaviour
    {
        /// <summary>
        /// The list reference is readonly but its contents are not, so animations can be added or
        /// removed between frames.
        /// </summary>
        public readonly List<DoubleAnimation> Children = new List<DoubleAnimation>();
        /// <summary>
        /// Destroys the storyboard after Completed.
        /// </summary>
        public bool IsDestroyOnStop;

        public event EventHandler Completed;

        private bool _isRunning;
        private float _beginTime;

        public void Begin()
        {
            _beginTime = Time.time;
            _isRunning = true;
        }

        private void Update()
        {
            if (!_isRunning)
            {
                return;
            }
            bool isFinished = true;
            // The loop walks a copy, so a Tick handler that changes Children does not break it.
            // Using &= rather than && means every animation still steps in a frame where an
            // earlier one is unfinished.
            foreach (DoubleAnimation animation in Children.ToArray())
            {
                isFinished &= animation.Step(Time.time - _beginTime);
            }
            if (!isFinished)
            {
                return;
            }
            // The flag is cleared before Completed is raised, so a handler that calls Begin starts
            // a fresh run and is not stopped here.
            _isRunning = false;
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
            if (IsDestroyOnStop)
            {
                // This destroys only the Storyboard component; its GameObject stays.
                Destroy(this);
            }
        }
    }
}
