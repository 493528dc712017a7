/*
 * Each time this timed command executes, it reads the value the campaign client assigns to
 * ab_test_id across all campaign resources and logs it as a custom telemetry event.
 */
using BravoNor.Application;
using BravoNor.Swrve;
using System.Collections.Generic;

namespace BravoNor.Common
{
    public class SendCustomNimbleEventsCommand : TimedCommand
    {
        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }

        protected override void OnExecute()
        {
            var parameters = new Dictionary<string, string>
            {
                { "keyType01", "15" },
                { "keyValue01", HeroesSwrveClient.GetAssignedValueForAllCampaignResources("ab_test_id") }
            };

            // The event code, event name and parameter keys are passed as literals and are not
            // interpreted here.
            NimbleTelemetry.LogCustomEvent( "3406", "ab_test_id", parameters );
        }
    }
}
