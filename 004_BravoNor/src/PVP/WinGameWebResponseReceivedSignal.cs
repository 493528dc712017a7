/*
 * A StrangeIoC signal whose Dispatch passes one bool to each listener.
 */
using strange.extensions.signal.impl;

namespace BravoNor.PVP
{
	public class WinGameWebResponseReceivedSignal : Signal<bool>
	{
	}
}
