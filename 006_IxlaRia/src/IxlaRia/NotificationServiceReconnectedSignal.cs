using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The friend notifications service is connected again after a lost connection.
	/// </summary>
	public class NotificationServiceReconnectedSignal : Signal {}
}
