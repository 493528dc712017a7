/*
 * On app launch, generates a new session id and dispatches a Standard session-start event. Its
 * load time is the real time since startup, converted to milliseconds.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusSessionStartFromAppLaunchCommand : TimedCommand
    {
        [Inject]
        public SendCopernicusSessionStartEventSignal SendCopernicusSessionStartEventSignal { private get; set; }

        [Inject]
        public SessionInfoProvider SessionInfoProvider { private get; set; }

        [Inject]
        public TimeProvider TimeProvider { private get; set; }

        protected override void OnExecute()
        {
            SessionInfoProvider.GenerateNewSessionID();

            CopernicusSessionStartEvent copernicusSessionStartEvent = new CopernicusSessionStartEvent
            {
               LaunchType = CopernicusSessionStartLaunchType.Standard,
               LoadTime = (int)(TimeProvider.GetRealTimeSinceStartup() * 1000) // in ms
            };

            SendCopernicusSessionStartEventSignal.Dispatch(copernicusSessionStartEvent);
        }
    }
}
