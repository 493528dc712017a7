/*
 * One queued landing screen step. Its SortOrder sets its turn in the queue, and its action runs
 * when the step starts.
 */
using System;

namespace BravoNor.LandingScreen
{
    public class LandingScreenEvent
    {
        public LandingScreenEventSortOrder SortOrder;
        public Action OnStartAction;
    }
}
