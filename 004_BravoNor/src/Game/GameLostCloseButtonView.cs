/*
 * Button view whose press handler dispatches the injected ShowPreviousLevelSignal, without
 * checking any game state.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	internal class GameLostCloseButtonView : View
	{
		public GameLostCloseButtonView()
		{
        }

		[Inject]
		public ShowPreviousLevelSignal CloseSignal { private get; set; }

        public void HandleButtonPressed()
        {
            CloseSignal.Dispatch();
        }
    }
}
