/*
 * Fills the error dialog from its parameters and turns a tap into a hide. The button makes the
 * view play its outro. Once the view is hidden, the parameters are sent on the hide signal to the
 * bound command.
 */
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class GenericErrorMessageBoxViewMediator : Mediator
    {
        [Inject]
        public GenericErrorMessageBoxView View { private get; set; }

        [Inject]
        public HideGenericErrorMessageSignal HideSignal { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        private readonly Signal OnDialogDismissed = new Signal();

        public GenericErrorMessageBoxViewMediator()
        {
        }

        public override void OnRegister()
        {
            View.OnButtonTappedSignal.AddListener(HandleButtonTapped);
            View.OnHiddenSignal.AddListener(HandleViewHidden);

            // MessageText is treated as a localization key; the automation id comes from the
            // parameters.
            View.LabelText.text = LocalizationMapper.TranslateString(View.Parameters.MessageText);
            View.AutomationFindable.AutomationId = View.Parameters.GetAutomationId();
        }

        public override void OnRemove()
        {
            View.OnButtonTappedSignal.RemoveListener(HandleButtonTapped);
            View.OnHiddenSignal.RemoveListener(HandleViewHidden);
        }

        private void HandleButtonTapped()
        {
            View.Hide();
        }

        private void HandleViewHidden()
        {
            // Dispatching after the outro rather than on the tap lets the animation finish before
            // the hide command runs.
            HideSignal.Dispatch(View.Parameters);
        }
    }
}
