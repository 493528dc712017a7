namespace BravoNor
{
    /// <summary>
    /// The network state as the platform SDK sees it.
    /// </summary>
    public interface NimbleNetwork
    {
        NimbleBridge_Network.NimbleBridge_Network_Status GetNetworkStatus();

        bool IsNetworkWifi();
    }
}
