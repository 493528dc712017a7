/*
 * Signal carrying TurnTimerParameters when the main-phase turn timer expires.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class MainPhaseTurnTimerCompleteSignal : Signal<TurnTimerParameters>
	{
	}
}
