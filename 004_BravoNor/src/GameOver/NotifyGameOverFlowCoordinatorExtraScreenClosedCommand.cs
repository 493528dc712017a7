/*
 * Forwards an extra-screen-closed notification to the injected GameOverFlowCoordinator by calling
 * HandleExtraScreenClosed once on each execution.
 */
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using BravoNor.Application;

namespace BravoNor.GameOver
{
    public class NotifyGameOverFlowCoordinatorExtraScreenClosedCommand : HeroesCommand
    {
        [Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void Execute()
        {
            GameOverFlowCoordinator.HandleExtraScreenClosed();
        }
    }
}
