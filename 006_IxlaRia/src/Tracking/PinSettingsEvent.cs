/*
 * Builds a "settings" tracking event whose type and status are both required fields.
 */
namespace Tracking
{
    public class PinSettingsEvent : PinEvent
    {
        public PinSettingsEvent(string type, string status) : base("settings")
        {
            addRequiredParameterAsString("type", type);
            addRequiredParameterAsString("status", status);
        }
    }
}
