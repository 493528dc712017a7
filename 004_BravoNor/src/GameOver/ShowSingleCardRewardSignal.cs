/*
 * Signal whose payload is an int followed by a SingleCardRewardScreenType.
 */
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class ShowSingleCardRewardSignal: Signal<int, SingleCardRewardScreenType>
	{
	}
}
