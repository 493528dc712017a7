/*
 * Sends one "Funnel" metric for a quest event. The command takes CopernicusClient's base payload,
 * drops the listed keys, and adds fields from the injected event, the elapsed time and the
 * player's age. It then resets the tracker so timing for the next event starts again.
 */
using BravoNor.Application;
using BravoNor.AgeGate;
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.Progression;
using BravoNor.Utilities;
using System.Collections;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusFuQuestEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusFuQuestEvent CopernicusFuQuestEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void Execute()
        {
            // EventType is dropped here and set again below, so the event's own value replaces the
            // base one.
            string[] keysToNotSend =
            {
                "FUEComplete",
                "EventType",
                "TransactionCount",
                "HardwareVersion",
                "OSVersion",
                "Connected"
            };

            Hashtable payload = CopernicusClient
                .GetBasePayload()
                .ExceptKeys(keysToNotSend);

            payload["FunnelVersion"] = 3;
            payload["EventNumber"] = CopernicusFuQuestEvent.FunnelNumber;
            payload["EventName"] = CopernicusFuQuestEvent.QuestID;
            payload["EventType"] = CopernicusFuQuestEvent.EventType;
            payload["TimeToComplete"] = FunnelProgressTracker.GetMillisecondsSpentSoFarOnCurrentEvent();
            payload["ActionTaken"] = false;
            payload["EventSubtype"] = AgeValidationService.GetAge();

            CopernicusClient.SendMetric("Funnel", payload);
            // The reset comes after the send, so TimeToComplete holds the time measured before the
            // reset.
            FunnelProgressTracker.ResetTimeSpentSoFarOnCurrentEvent();
        }
    }
}
