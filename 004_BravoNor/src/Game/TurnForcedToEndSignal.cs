/*
 * Parameterless signal that is bound as a single shared instance.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class TurnForcedToEndSignal : Signal
	{
	}
}
