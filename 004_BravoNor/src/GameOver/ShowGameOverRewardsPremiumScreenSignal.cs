/*
 * Signal carrying Rewards and a title key; RewardsCoordinator dispatches it for the gem stage.
 */
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
	public class ShowGameOverRewardsPremiumScreenSignal : Signal<Rewards, string>  {}
}
