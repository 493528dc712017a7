using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Reconnects the messaging service, the first real-time service to come back after a lost connection.
	/// </summary>
	public class ReconnectMessagingServiceSignal : Signal {}
}
