/*
 * A signal type with no payload; dispatching it passes no arguments.
 */
using strange.extensions.signal.impl;

namespace BravoNor.LocalDataStore
{
	public class ClearLocalDataSignal : Signal
	{
	}
}
