/*
 * Sends the injected ecommerce event to the Ecomm metrics table. It copies the base payload
 * without the excluded keys and writes the event's player and transaction fields into it through
 * the indexer before sending.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusEcommEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusEcommEvent CopernicusEcommEvent { private get; set; }

        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            var excludedKeys = new string[] {
                "FUEComplete",
                "Country",
                "TransactionCount",
                "HardwareVersion",
                "OSVersion",
                "Connected"
            };
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(excludedKeys);
            // LifetimeGames is not excluded, so the indexer replaces any base value with the
            // event's value.
            payload["LifetimeGames"] = CopernicusEcommEvent.LifetimeGames;
            payload["PvP_Elo"] = CopernicusEcommEvent.PvPElo;
            payload["PvE_Elo"] = CopernicusEcommEvent.PvEElo;
            payload["SKU"] = CopernicusEcommEvent.Sku;
            payload["Type"] = CopernicusEcommEvent.Type;
            payload["DollarAmount"] = CopernicusEcommEvent.DollarAmount;
            payload["TransactionID"] = CopernicusEcommEvent.TransactionID;
            payload["TransactionResult"] = CopernicusEcommEvent.TransactionResult;
            // The column name WherePurchased differs from the event field WherePurchasedFrom.
            payload["WherePurchased"] = CopernicusEcommEvent.WherePurchasedFrom;
            payload["LastNodePlayed"] = CopernicusEcommEvent.LastNodePlayed;
            CopernicusClient.SendMetric("Ecomm", payload);
        }

    }
}
