/*
 * Signal whose payload is a Rewards value followed by a string.
 */
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class ShowGameOverRewardsScreenSignal : Signal<Rewards, string>
	{
	}
}
