/*
 * Sends a Social metric with the injected event's FBID, Facebook friend count and in-game friend
 * count. These are added to the base payload after device, progress, country and test fields are
 * stripped.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusSocialUserEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusSocialUserEvent CopernicusSocialUserEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            string[] fieldsNotCommonToModes = new string[] { "FUEComplete", "Country", "TransactionCount",
                "HardwareVersion", "OSVersion", "Connected", "LifetimeGames", "TestID" };

            var payload = CopernicusClient.GetBasePayload().ExceptKeys(fieldsNotCommonToModes);
            // Indexer assignment overwrites an existing key instead of throwing, unlike
            // Hashtable.Add.
            payload["FBID"] = CopernicusSocialUserEvent.FbId;
            payload["FBFriends"] = CopernicusSocialUserEvent.FbFriends;
            payload["InGameFriends"] = CopernicusSocialUserEvent.InGameFriends;
            CopernicusClient.SendMetric("Social", payload);
        }
    }
}
