using strange.extensions.mediation.impl;
using BravoNor.Common;

namespace BravoNor.AgeGate
{
    public class AgeAcceptButtonViewMediator : Mediator
    {
        [Inject]
        public AgeAcceptButtonView View {private get;set;}
        [Inject]
        public AgeValueChangedSignal AgeValueChangedSignal { private get; set; }
        [Inject]
        public BlockingDialogDismissedSignal DialogDismissedSignal { private get; set; }
        [Inject]
        public AgeValidationService AgeValidationService{ private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        /// <summary>
        /// Starts at 0 so the button stays disabled until the slider reports a positive age.
        /// </summary>
        private int Age = 0;

        /// <summary>
        /// The slider mediator dispatches its initial value on register, so Age is seeded only if
        /// this mediator subscribes first.
        /// </summary>
        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener (HandleButtonClick);
            AgeValueChangedSignal.AddListener (HandleValueChange);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener (HandleButtonClick);
            AgeValueChangedSignal.RemoveListener (HandleValueChange);
        }

        /// <summary>
        /// Saves the age before closing the screen, so listeners to the dismissed signal see the
        /// new birth date.
        /// </summary>
        private void HandleButtonClick()
        {
            AgeValidationService.SetNewAge(Age);
            ScreenLoader.PopScreen();
            DialogDismissedSignal.Dispatch();
        }

        private void HandleValueChange(int value)
        {
            Age = value;
            // An age of 0 is treated as no choice made and keeps the button disabled.
            View.SetEnabled(value > 0);
        }
    }
}
