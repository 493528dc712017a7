/*
 * Tells GameOverFlowCoordinator that the reward screen has finished, leaving the choice of next
 * step to the coordinator.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.GameOver
{
	public class ShowWhatsAfterGameOverRewardScreenCommand : HeroesCommand
	{
		[Inject]
		public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

		public override void Execute ()
		{
			GameOverFlowCoordinator.RewardScreenFinished ();
		}
	}
}
