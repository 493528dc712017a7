/*
 * A signal with no parameters. PvpDataService dispatches it after UpdatePvpData stores and writes
 * new data.
 */
using strange.extensions.signal.impl;

namespace BravoNor.PVP
{
	public class PvpDataChangedSignal : Signal
	{
	}
}
