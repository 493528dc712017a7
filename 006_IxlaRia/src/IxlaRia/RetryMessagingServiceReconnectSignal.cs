using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Reconnecting the messaging service failed; try again after a delay.
	/// </summary>
	public class RetryMessagingServiceReconnectSignal : Signal {}
}
