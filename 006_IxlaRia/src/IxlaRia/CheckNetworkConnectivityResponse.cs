using System;

namespace IxlaRia
{
	/// <summary>
	/// What the app does once the network check answers: connected or not.
	/// </summary>
	public class CheckNetworkConnectivityResponse
	{
		public Action NetworkConnectedAction;
		public Action NetworkNotConnectedAction;
	}
}
