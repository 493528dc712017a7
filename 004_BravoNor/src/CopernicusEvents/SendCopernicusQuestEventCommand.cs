/*
 * Sends one "Quests" metric built from CopernicusClient's base payload, minus the listed keys,
 * plus fields copied from the injected CopernicusQuestEvent.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;
using System.Collections;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusQuestEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusQuestEvent CopernicusQuestEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            // EventType is not in this list, but the assignment below replaces any base value
            // stored under that key.
            string[] keysToNotSend =
            {
                "FUEComplete",
                "Country",
                "EntrySource",
                "FunnelNumber",
                "LifetimeGames",
                "TestID",
                "TransactionCount",
                "HardwareVersion",
                "OSVersion",
                "Connected"
            };

            Hashtable payload = CopernicusClient
                .GetBasePayload()
                .ExceptKeys(keysToNotSend);

            // FBID is sent as an empty string rather than left out, so the key is present in every
            // payload of this metric.
            payload["FBID"] = string.Empty;
            payload["QuestID"] = CopernicusQuestEvent.QuestID;
            payload["QuestName"] = CopernicusQuestEvent.QuestName;
            payload["QuestDescription"] = CopernicusQuestEvent.QuestDescription;
            payload["RewardType"] = CopernicusQuestEvent.RewardType;
            payload["RewardAmount"] = CopernicusQuestEvent.RewardAmount;
            // Unlike the funnel metric, TimeToComplete here comes from the event object, not from
            // a progress tracker.
            payload["TimeToComplete"] = CopernicusQuestEvent.TimeToComplete;
            payload["EventType"] = CopernicusQuestEvent.EventType;
            
            CopernicusClient.SendMetric("Quests", payload);
        }
    }
}
