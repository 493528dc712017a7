namespace BravoNor.Common
{
	/// <summary>
	/// The platform SDK's view of the network, as NimbleNetworkWrapper offers it.
	/// </summary>
	public interface NimbleNetwork
	{
		NimbleBridge_Network.NimbleBridge_Network_Status GetNetworkStatus();

		bool IsNetworkWifi();
	}
}
