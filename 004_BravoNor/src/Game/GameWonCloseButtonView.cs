/*
 * Button view whose HandleButtonPressed dispatches the injected ShowPreviousLevelSignal with no
 * payload.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    class GameWonCloseButtonView : View
    {
        [Inject]
        public ShowPreviousLevelSignal CloseSignal { private get; set; }

        public void HandleButtonPressed()
        {
            CloseSignal.Dispatch();
        }
    }
}
