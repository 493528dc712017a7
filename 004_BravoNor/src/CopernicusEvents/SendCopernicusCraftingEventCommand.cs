/*
 * Sends the injected crafting event as a row in the Crafting metrics table. The base payload has
 * the keys listed in Execute removed. The event's source, type, card delta, spark delta and spark
 * balance after the event are then added under the column name constants and sent.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusCraftingEventCommand : HeroesCommand
    {
        public const string CRAFTING_TABLE_NAME = "Crafting";
        public const string SOURCE_COLUMN_NAME = "Source";
        public const string TYPE_COLUMN_NAME = "Type";
        public const string CARD_AMOUNT_COLUMN_NAME = "CardAmount";
        public const string SPARK_AMOUNT_COLUMN_NAME = "SparkAmount";
        public const string CURRENT_SPARK_BALANCE_COLUMN_NAME = "CurrentSparkBalance";

        [Inject]
        public CraftingEvent CraftingEvent { private get; set; }
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            // Base payload fields left out of crafting rows; the fields not listed here are still
            // sent.
            var excludedKeys = new string[] {
                "FUEComplete",
                "Country",
                "TransactionCount",
                "HardwareVersion",
                "OSVersion",
                "Connected",
                "TestID"
            };
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(excludedKeys);
            // Add throws on a duplicate key, so none of these column names may remain in the base
            // payload after the exclusion.
            payload.Add(SOURCE_COLUMN_NAME, CraftingEvent.Source.ToString());
            payload.Add(TYPE_COLUMN_NAME, CraftingEvent.Type);
            payload.Add(CARD_AMOUNT_COLUMN_NAME, CraftingEvent.CardDelta);
            payload.Add(SPARK_AMOUNT_COLUMN_NAME, CraftingEvent.SparkDelta);
            payload.Add(CURRENT_SPARK_BALANCE_COLUMN_NAME, CraftingEvent.SparkBalanceAfterEvent);
            CopernicusClient.SendMetric(CRAFTING_TABLE_NAME, payload);
        }
    }
}
