/*
 * Forwards an extra-screen-shown notification to the injected GameOverFlowCoordinator by calling
 * HandleExtraScreenShown once on each execution.
 */
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Application;

namespace BravoNor.GameOver
{
	public class NotifyGameOverFlowCoordinatorExtraScreenShownCommand : HeroesCommand
	{
		[Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

		public override void Execute()
		{
		    GameOverFlowCoordinator.HandleExtraScreenShown();
		}
	}
}
