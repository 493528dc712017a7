using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Reconnects the friend notifications service.
	/// </summary>
	public class ReconnectNotificationServiceSignal : Signal {}
}
