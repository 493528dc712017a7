/*
 * Builds an "account" tracking event with a required type and the account id map under "acntid".
 */
namespace Tracking
{
    public class PinAccountEvent : PinEvent
    {
        public PinAccountEvent(string type, System.Collections.Generic.Dictionary<string, string> accountIds) : base("account")
        {
            addRequiredParameterAsString("type", type);
            addParameterAsStringMap("acntid", accountIds, true);
        }
    }
}
