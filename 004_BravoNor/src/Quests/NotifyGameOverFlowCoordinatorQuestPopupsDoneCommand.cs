/*
 * On execution, tells the game-over flow coordinator that the quest popups have finished by
 * calling HandleQuestPopupsDone.
 */
using BravoNor.Application;
using BravoNor.GameOver;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Quests {

    public class NotifyGameOverFlowCoordinatorQuestPopupsDoneCommand : HeroesCommand {

        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void Execute() {
            GameOverFlowCoordinator.HandleQuestPopupsDone();
        }
    }
}
