/*
 * A progression configuration request that carries only a settable Type, which GetRequestType
 * returns.
 */
namespace BravoNor.AutomationServer
{ 
   public class AutomationGetProgressionConfigurationRequest :  AutomationRequest
    {


        public AutomationGetProgressionConfigurationRequest()
        {

        }
        public AutomationRequestType Type { get; set; }

        public AutomationRequestType GetRequestType()
        {
            return Type;
        }

    }
}
