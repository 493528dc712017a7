/*
 * Builds a "transaction" tracking event whose code, type, revenue model and status are required.
 * Setters add optional fields for the two parties' id maps, the assets moved in and out, each
 * party's balances, metadata and a transaction id.
 */
namespace Tracking
{
    public class PinTransactionEvent : PinEvent
    {
        public PinTransactionEvent(string code, string type, string revenueModel, string status) : base("transaction")
        {
            addRequiredParameterAsString("code", code);
            addRequiredParameterAsString("type", type);
            addRequiredParameterAsString("revenue_model", revenueModel);
            addRequiredParameterAsString("status", status);
        }

        public void setParty1Id(System.Collections.Generic.Dictionary<string, string> playerIds)
        {
            // Each party has its own key, "party1id" or "party2id", so the two sides' ids stay
            // apart in the event.
            addParameterAsStringMap("party1id", playerIds);
        }

        public void setParty2Id(System.Collections.Generic.Dictionary<string, string> playerIds)
        {
            addParameterAsStringMap("party2id", playerIds);
        }

        public void setAssetIn(SimpleJSON.JSONNode asset)
        {
            addParameterAsJsonNode("asset_in", asset);
        }

        public void setAssetOut(SimpleJSON.JSONNode asset)
        {
            addParameterAsJsonNode("asset_out", asset);
        }

        /// <summary>
        /// Balances are JSON nodes like the assets and go under "bal1" or "bal2" by party.
        /// </summary>
        public void setParty1Balances(SimpleJSON.JSONNode asset)
        {
            addParameterAsJsonNode("bal1", asset);
        }

        public void setParty2Balances(SimpleJSON.JSONNode asset)
        {
            addParameterAsJsonNode("bal2", asset);
        }

        public void setMetadata(SimpleJSON.JSONNode metadata)
        {
            addParameterAsJsonNode("meta", metadata);
        }

        public void setTransactionId(string transactionId)
        {
            // The transaction id is optional here, unlike the code passed to the constructor.
            addParameterAsString("txid", transactionId);
        }
    }
}
