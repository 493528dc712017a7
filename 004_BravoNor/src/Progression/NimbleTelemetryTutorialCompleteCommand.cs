/*
 * Logs NIMBLESTANDARD::TUTORIAL_COMPLETE with no parameters when the injected funnel event is
 * LandingScreenAppears, and ignores every other funnel step.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.CopernicusEvents;

namespace BravoNor.Progression
{
    public class NimbleTelemetryTutorialCompleteCommand : HeroesCommand
    {
        [Inject]
        public CopernicusFunnelEvent CopernicusFunnelEvent { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        public override void Execute()
        {
            if (CopernicusFunnelEvent.FunnelEvent != CopernicusFunnelEventsVersionThree.LandingScreenAppears)
            {
                return;
            }

            NimbleTelemetry.LogEvent("NIMBLESTANDARD::TUTORIAL_COMPLETE", new Dictionary<string, string>());
        }
    }
}
