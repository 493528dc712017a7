/*
 * Builds a "currency_balance" tracking event carrying the given JSON balance node under "bal".
 */
namespace Tracking
{
    public class PinCurrencyBalanceEvent : PinEvent
    {
        public PinCurrencyBalanceEvent(SimpleJSON.JSONNode currencyBal) : base("currency_balance")
        {
            addParameterAsJsonNode("bal", currencyBal, true);
        }
    }
}
