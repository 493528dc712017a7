/*
 * Parameterless signal; dispatching it passes no data to listeners.
 */
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class ShowRewardedPacksSignal : Signal
	{

	}
}
