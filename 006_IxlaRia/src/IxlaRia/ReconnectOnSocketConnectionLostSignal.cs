using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A real-time connection was lost: reconnect the real-time services.
	/// </summary>
	public class ReconnectOnSocketConnectionLostSignal : Signal {}
}
