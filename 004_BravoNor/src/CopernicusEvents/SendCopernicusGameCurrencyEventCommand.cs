/*
 * Sends the injected game currency event to the GameCurrency metrics table. It takes the base
 * payload without the excluded keys, then adds the amount, balance, source, subtype, type and the
 * two gem balances. The FBID column is written as an empty string.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusGameCurrencyEventCommand : HeroesCommand
    {
        [Inject]
        public CopernicusGameCurrencyEvent CopernicusGameCurrencyEvent { private get; set; }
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
                "Connected",
                "TestID"
            };
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(excludedKeys);
            // Amount, balance, source and type are sent as strings, while the gem balances keep
            // the types the event holds.
            payload["Amount"] = CopernicusGameCurrencyEvent.Amount.ToString();
            payload["CurrentBalance"] = CopernicusGameCurrencyEvent.CurrentBalanceAfterEvent.ToString();
            payload["Source"] = CopernicusGameCurrencyEvent.Source.ToString();
            payload["Subtype"] = CopernicusGameCurrencyEvent.SubType;
            payload["Type"] = CopernicusGameCurrencyEvent.Type.ToString();
            payload["GrindGemAmount"] = CopernicusGameCurrencyEvent.TotalGrindGemsBalanceAfterEvent;
            payload["PurchaseGemAmount"] = CopernicusGameCurrencyEvent.TotalPurchasedGemsBalanceAfterEvent;
            // Any FBID value from the base payload is replaced.
            payload["FBID"] = string.Empty;
            CopernicusClient.SendMetric("GameCurrency", payload);
        }
    }
}
