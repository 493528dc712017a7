/*
 * Builds a "registration" tracking event with a required source and status, plus an optional
 * domain.
 */
namespace Tracking
{
    public class PinRegistrationEvent : PinEvent
    {
        public PinRegistrationEvent(string source, string status) : base("registration")
        {
            addRequiredParameterAsString("source", source);
            addRequiredParameterAsString("status", status);
        }

        public void setDomain(string domain)
        {
            addParameterAsString("domain", domain);
        }
    }
}
