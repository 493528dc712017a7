using strange.extensions.command.impl;
using strange.extensions.command.api;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// On received channels info signal.
	/// This is dispatched with the messaging channels after the
	/// messaging service has connected.
	/// </summary>
	public class OnReceivedChannelsInfoSignal : Signal<NimbleBridge_MessagingChannel[]>
	{
	}
}
