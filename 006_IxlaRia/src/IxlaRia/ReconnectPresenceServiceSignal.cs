using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Reconnects the presence service.
	/// </summary>
	public class ReconnectPresenceServiceSignal : Signal {}
}
