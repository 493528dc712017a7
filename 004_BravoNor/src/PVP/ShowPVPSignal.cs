/*
 * A StrangeIoC signal with no parameters. Dispatch passes no data to listeners.
 */
using strange.extensions.signal.impl;

namespace BravoNor.PVP
{
	public class ShowPVPSignal : Signal
	{
	}
}
