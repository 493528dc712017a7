/*
 * Starts and stops network monitoring as a matched pair of calls.
 */
namespace BravoNor.Social
{
    public interface INetworkMonitorService
    {
        void StartMonitor();
        void StopMonitor();
    }
}
