/*
 * Hides the loading view's GameObject when StartGameSignal fires; the listener is added on
 * register and removed on remove, so a removed mediator stops reacting to later starts.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class GameLoadingViewMediator : Mediator
    {
        [Inject]
        public GameLoadingView View { private get; set; }

        [Inject]
        public StartGameSignal StartGameSignal { private get; set; }

        public override void OnRegister()
        {
            StartGameSignal.AddListener(HandleGameStarted);
        }

        public override void OnRemove()
        {
            StartGameSignal.RemoveListener(HandleGameStarted);
        }

        private void HandleGameStarted()
        {
            View.GetGameObject().SetActive(false);
        }
    }
}
