/*
 * Adapts the bridge environment component to the NimbleSynergyEnvironment type. It fetches the
 * component once in the constructor and forwards each identifier request to it unchanged.
 */
namespace BravoNor.Common
{
    public class NimbleSynergyEnvironmentWrapper : NimbleSynergyEnvironment
    {
        readonly NimbleBridge_SynergyEnvironment WrappedNimbleEnvironment;

        public NimbleSynergyEnvironmentWrapper()
        {
            WrappedNimbleEnvironment = NimbleBridge_SynergyEnvironment.GetComponent();
        }
        
        public string GetEaDeviceId()
        {
            return WrappedNimbleEnvironment.GetEADeviceId();
        }

        public string GetSynergyId()
        {
            return WrappedNimbleEnvironment.GetSynergyId();
        }
    }
}
