using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The presence service is connected again after a lost connection.
	/// </summary>
	public class PresenceServiceReconnectedSignal : Signal {}
}
