/*
 * Builds an "error" tracking event with a required type and error id. Optional setters add the
 * category, server type, server name and REST endpoint under short keys.
 */
namespace Tracking
{
    public class PinErrorEvent : PinEvent
    {
        /// <summary>
        /// Both constructor values are added as required fields, unlike the setters' optional ones.
        /// </summary>
        public PinErrorEvent(string type, string errorId) : base("error")
        {
            addRequiredParameterAsString("type", type);
            addRequiredParameterAsString("errid", errorId);
        }

        public void setCategory(string categoryId)
        {
            addParameterAsString("catgid", categoryId);
        }

        public void setServerType(string serverType)
        {
            addParameterAsString("server_type", serverType);
        }

        public void setServerName(string serverName)
        {
            addParameterAsString("server_name", serverName);
        }

        public void setEndpoint(string restEndpoint)
        {
            addParameterAsString("rest_endpoint", restEndpoint);
        }
    }
}
