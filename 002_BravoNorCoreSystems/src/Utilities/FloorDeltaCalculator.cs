using System;

namespace BravoNor.Core.Systems.Utilities
{
    public static class FloorDeltaCalculator
    {
        /// <summary>
        /// Shrinks a negative delta so that currentValue + delta does not go below floor; for
        /// example 3 with -5 and floor 0 gives -3. Positive deltas are kept, and a value already
        /// below the floor is not lowered further.
        /// </summary>
        public static int FloorDelta(int delta, int currentValue, int floor)
        {
            if (delta >= 0)
            {
                return delta;
            }

            return Math.Max(delta, Math.Min(0, floor - currentValue));
        }
    }
}
