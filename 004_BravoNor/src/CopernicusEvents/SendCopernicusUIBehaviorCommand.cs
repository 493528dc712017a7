/*
 * Sends one UIBehavior metric. It adds entry source and type as enum names, plus time engaged,
 * subtype and an empty FBID, to the base payload minus device, progress and test fields.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusUIBehaviorCommand : HeroesCommand
    {
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }
    
        [Inject]
        public CopernicusUIBehaviorEvent CopernicusUIBehaviorEvent { private get; set; }

        public override void Execute()
        {
            var fieldsNotCommonToModes = new[] { "FUEComplete", "Country", "LifetimeGames", "TestID", "TransactionCount",
                "HardwareVersion", "OSVersion", "Connected" };

            var payload = CopernicusClient.GetBasePayload().ExceptKeys(fieldsNotCommonToModes);
            // ToString sends the enum member name, so renaming a member changes the reported
            // value.
            payload["EntrySource"] = CopernicusUIBehaviorEvent.EntrySource.ToString();
            payload["Type"] = CopernicusUIBehaviorEvent.Type.ToString();
            payload["TimeEngaged"] = CopernicusUIBehaviorEvent.TimeEngaged;
            // Subtype can be null, for example for progress recovered from an earlier run.
            payload["Subtype"] = CopernicusUIBehaviorEvent.Subtype;
            payload["FBID"] = string.Empty;
            
            CopernicusClient.SendMetric("UIBehavior", payload);
        }
    }
}
