/*
 * Signal carrying a single bool value as its payload.
 */
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class ShowPostGameFinalScreenSignal : Signal<bool>
	{
	}
}
