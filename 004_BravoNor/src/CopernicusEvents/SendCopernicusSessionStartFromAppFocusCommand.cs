/*
 * When focus returns after at least MinElapsedTimeForNewSession seconds (300, i.e. five minutes),
 * generates a new session id and dispatches a Foreground session-start event. Shorter absences
 * continue the current session.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusSessionStartFromAppFocusCommand : HeroesCommand
    {
        /// <summary>
        /// Static and mutable, so a change applies to every later execution.
        /// </summary>
        public static float MinElapsedTimeForNewSession = (60 * 5);

        [Inject]
        public SendCopernicusSessionStartEventSignal SendCopernicusSessionStartEventSignal { private get; set; }

        [Inject]
        public SessionInfoProvider SessionInfoProvider { private get; set; }

        // Actually private but injected into so private is / would be acceptable, but warning is removed.
        [Inject]
        public float TimeSinceLostFocus { private get; set; }

        public override void Execute()
        {
            // For example, 299 seconds away returns here and keeps the old session id.
            if (TimeSinceLostFocus < MinElapsedTimeForNewSession)
                return;

            SessionInfoProvider.GenerateNewSessionID();

            CopernicusSessionStartEvent copernicusSessionStartEvent = new CopernicusSessionStartEvent
            {
               LaunchType = CopernicusSessionStartLaunchType.Foreground,
               LoadTime = 0     // Not relevant for this event.
            };

            SendCopernicusSessionStartEventSignal.Dispatch(copernicusSessionStartEvent);
        }
    }
}
