/*
 * Stores a snapshot of real time since startup and returns the current time minus it, e.g. 12.5 −
 * 10 = 2.5; with no snapshot taken it returns the whole time since startup.
 */
using UnityEngine;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Utilities
{
    public class Stopwatch
    {
        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        private float SnapshottedTime;

        public virtual void SnapshotTime()
        {
            SnapshottedTime = TimeProvider.GetRealTimeSinceStartup();
        }

        public virtual float GetElapsedTime()
        {
            return TimeProvider.GetRealTimeSinceStartup() - SnapshottedTime;
        }
    }
}
