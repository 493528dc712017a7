using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// On message received signal.
	/// This is dispatched when the messaging service has received a
	/// custom message.
	/// </summary>
	public class OnMessageReceivedSignal : Signal<NimbleBridge_CustomMessage>
	{
	}
}
