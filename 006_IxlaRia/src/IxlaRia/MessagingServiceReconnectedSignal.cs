using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The messaging service is connected again after a lost connection.
	/// </summary>
	public class MessagingServiceReconnectedSignal : Signal {}
}
