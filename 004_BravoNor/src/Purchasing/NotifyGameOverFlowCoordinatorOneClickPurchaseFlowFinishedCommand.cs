/*
 * Command that tells GameOverFlowCoordinator that the one-click purchase flow has finished; it
 * does nothing else.
 */
using strange.extensions.context.api;
using BravoNor.Application;
using BravoNor.GameOver;

namespace BravoNor.Purchasing
{
    public class NotifyGameOverFlowCoordinatorOneClickPurchaseFlowFinishedCommand : HeroesCommand
    {
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void Execute()
        {
            GameOverFlowCoordinator.HandleOneClickPurchaseFlowFinished();
        }
    }
}
