/*
 * Parameterless signal that FinalBlowEffectAnimation dispatches for the opponent's final blow.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class ShowOpponentFinalBlowExplosionSignal : Signal
	{
	}
}
