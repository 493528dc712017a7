/*
 * Parameterless signal that FinalBlowEffectAnimation dispatches for a local player's final blow.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class ShowLocalFinalBlowExplosionSignal : Signal
	{
	}
}
