/*
 * Thin wrapper that fetches the bridge network component once, at construction, and forwards
 * network-status and Wi-Fi queries to it.
 */
using BravoNor.Application;
using Network = NimbleBridge_Network;

namespace BravoNor.Common
{
	public class NimbleNetworkWrapper : NimbleNetwork
	{
		private readonly Network WrappedNimbleNetwork;

		public NimbleNetworkWrapper()
		{
			WrappedNimbleNetwork = Network.GetComponent();
		}

		public Network.NimbleBridge_Network_Status GetNetworkStatus()
		{
			return WrappedNimbleNetwork.GetNetworkStatus();
		}

		public bool IsNetworkWifi()
		{
			return WrappedNimbleNetwork.IsNetworkWifi();
		}
	}
}
