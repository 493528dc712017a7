/*
 * Sends the injected funnel event to the Funnel metrics table. It takes the base payload without
 * the excluded keys and adds a fixed version, the funnel step as both number and name, and the
 * timing, action and subtype fields.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusFunnelEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusFunnelEvent CopernicusFunnelEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            var excludedKeys = new string[] {
                "FUEComplete",
                "EventType",
                "TransactionCount",
                "HardwareVersion",
                "OSVersion",
                "Connected"
            };
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(excludedKeys);
            payload["FunnelVersion"] = 3;
            // The number is the enum member's integer value and the name is its identifier, so
            // reordering or renumbering the enum changes the number that is sent.
            payload["EventNumber"] = (int)CopernicusFunnelEvent.FunnelEvent;
            payload["EventName"] = CopernicusFunnelEvent.FunnelEvent.ToString();
            payload["TimeToComplete"] = CopernicusFunnelEvent.TimeToComplete;
            payload["ActionTaken"] = CopernicusFunnelEvent.ActionTaken;
            payload["EventSubtype"] = CopernicusFunnelEvent.EventSubtype;
            CopernicusClient.SendMetric("Funnel", payload);
        }
    }
}
