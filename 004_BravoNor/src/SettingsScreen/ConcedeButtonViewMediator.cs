/*
 * Puts conceding a match behind a yes/no prompt. A press on the view opens a generic message box,
 * and only the yes callback pops the top screen and dispatches the concede signal. The listener
 * lives from OnRegister to OnRemove, so presses are handled only while the mediator is registered.
 */
using strange.extensions.mediation.impl;
using BravoNor.Game;
using BravoNor.Common;

namespace BravoNor.SettingsScreen
{
    public class ConcedeButtonViewMediator : Mediator
    {
        [Inject]
        public ConcedForPlayerSignal ConcedeSignal { private get; set; }

        [Inject]
        public ConcedeButtonView View { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public ShowGenericYesNoMessageBoxSignal ShowGenericYesNoMessageBoxSignal { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(HandleButtonClick);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(HandleButtonClick);
        }

        private void HandleButtonClick()
        {
            // The callbacks are method groups on this mediator, so the message box reports the
            // player's answer back here; MessageBoxName identifies this particular box.
            GenericYesNoMessageBoxParameters yesNoMessageBoxParameters =
            new GenericYesNoMessageBoxParameters()
            {
                MessageText  = "CONCEDE_CONFIRM_MESSAGE",
                YesButtonText = "BUTTON_TEXT_YES",
                NoButtonText = "BUTTON_TEXT_NO",
                OnYesButtonTapped = HandleMessageBoxYes,
                OnNoButtonTapped = HandleMessageBoxNo,
                MessageBoxName = "MatchConcedeConfirmScreen"

            };

            ShowGenericYesNoMessageBoxSignal.Dispatch(yesNoMessageBoxParameters);
        }

        private void HandleMessageBoxYes()
        {       
            // The screen is popped before the concede is dispatched, so the top screen has already
            // been asked to leave when concede handling starts.
            ScreenLoader.PopScreen();
            ConcedeSignal.Dispatch();
        }

        private void HandleMessageBoxNo()
        {
            //Do nothing as we already close the message box from its own view/mediator
        }
    }
}
