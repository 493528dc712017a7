/*
 * Connects GameView to game lifecycle signals. Once the board is loaded, it reparents the board
 * objects. Once setup completes, it assigns view data and only then dispatches GameReadySignal, so
 * GameReady listeners run after the data is in place. Listeners are added in OnRegister and
 * removed in OnRemove, so a removed mediator is no longer called.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class GameViewMediator : strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public GameView GameView { private get; set; }

        [Inject]
        public BoardLoadedSignal BoardLoadedSignal { private get; set; }

        [Inject]
        public GameSetupCompleteSignal GameSetupCompleteSignal { private get; set; }

        [Inject]
        public GameReadySignal GameReadySignal { private get; set; }

        public override void OnRegister()
        {
            BoardLoadedSignal.AddListener(HandleBoardLoaded);
            GameSetupCompleteSignal.AddListener(HandleGameSetupComplete);
        }

        public override void OnRemove()
        {
            BoardLoadedSignal.RemoveListener(HandleBoardLoaded);
            GameSetupCompleteSignal.RemoveListener(HandleGameSetupComplete);
        }

        private void HandleBoardLoaded()
        {
            GameView.ReparentBoards();
        }

        private void HandleGameSetupComplete()
        {
            GameView.AssignViewData();
            GameReadySignal.Dispatch();
        }
    }
}
