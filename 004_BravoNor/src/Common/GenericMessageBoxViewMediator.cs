/*
 * Sets up a plain message box once, from parameters already stored on the view, and relays the
 * view's button tap to the callback those parameters supply.
 */
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.Common
{
    public class ConfigureGenericMessageBoxSignal : Signal<GenericMessageBoxParameters> {}

    public class GenericMessageBoxViewMediator : Mediator
    {
        [Inject]
        public GenericMessageBoxView View { private get; set; }

        private readonly Signal OnButtonTappedSignal = new Signal();

        public GenericMessageBoxViewMediator()
        {
        }

        public override void OnRegister()
        {
            // Reads View.GenericMessageBoxParameters directly, so the property has to be set
            // before the mediator registers.
            HandleConfigureSignal();
            View.OnButtonTappedSignal.AddListener(HandleButtonTapped);
        }

        public override void OnRemove()
        {
            View.OnButtonTappedSignal.RemoveListener(HandleButtonTapped);
        }

        private void HandleConfigureSignal()
        {
            GenericMessageBoxParameters parameters = View.GenericMessageBoxParameters;

            View.Background.SetActive(parameters.ShowBackground);
            View.ButtonText.text = parameters.ButtonText;
            View.Button.SetActive(parameters.ShowButton);
            View.MessageText.text = parameters.MessageText;

            // An AutomationId of "ok" yields "GenericMessageBox_ok"; null or empty gives plain
            // "GenericMessageBox". Texts here are used as given, with no translation.
            View.AutomationFindable.AutomationId =
                string.IsNullOrEmpty(parameters.AutomationId) ?
                    "GenericMessageBox" : "GenericMessageBox_" + parameters.AutomationId;

            // The callback is placed on a private signal so that HandleButtonTapped can run it
            // without keeping the parameters.
            OnButtonTappedSignal.AddListener(parameters.OnButtonTapped);
        }

        private void HandleButtonTapped()
        {
            OnButtonTappedSignal.Dispatch();
        }
    }
}
