/*
 * Sets up a yes/no dialog from parameters stored on its view. The three texts are translated as
 * localization keys, an automation id is derived, and the yes and no callbacks are attached to
 * private signals. Pressing either button pops the current screen first, then runs the matching
 * callback.
 */
using BravoNor.Utilities;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.Common
{
    public class ConfigureGenericYesNoMessageBoxSignal : Signal<GenericYesNoMessageBoxParameters> {}

    public class GenericYesNoMessageBoxViewMediator : Mediator
    {
        [Inject]
        public GenericYesNoMessageBoxView View { private get; set; }

        [Inject]
        public ConfigureGenericYesNoMessageBoxSignal ConfigureGenericYesNoMessageBoxSignal { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        private readonly Signal OnYesTappedSignal = new Signal();
        private readonly Signal OnNoTappedSignal = new Signal();

        public GenericYesNoMessageBoxViewMediator()
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();

            // The parameters must already be on the view, for example through Configure, before
            // registration.
            HandleConfigureSignal(View.Parameters);

            View.OnYesPressedSignal.AddListener(OnYesPressed);
            View.OnNoPressedSignal.AddListener(OnNoPressed);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            ConfigureGenericYesNoMessageBoxSignal.RemoveListener(HandleConfigureSignal);
            View.OnYesPressedSignal.RemoveListener(OnYesPressed);
            View.OnNoPressedSignal.RemoveListener(OnNoPressed);
        }

        private void HandleConfigureSignal(GenericYesNoMessageBoxParameters parameters)
        {
            View.YesButtonText.text = LocalizationMapper.TranslateString(parameters.YesButtonText);
            View.NoButtonText.text = LocalizationMapper.TranslateString(parameters.NoButtonText);
            View.MessageText.text = LocalizationMapper.TranslateString(parameters.MessageText);
            // An AutomationId of "quit" gives "GenericYesNoMessageBox_quit"; null or empty gives
            // the bare prefix.
            View.AutomationFindable.AutomationId =
                string.IsNullOrEmpty(parameters.AutomationId)
                ? "GenericYesNoMessageBox"
                : "GenericYesNoMessageBox_" + parameters.AutomationId;

            // The callbacks are stored on private signals so the press handlers can run them later
            // without keeping the parameters.
            OnYesTappedSignal.AddListener(parameters.OnYesButtonTapped);
            OnNoTappedSignal.AddListener(parameters.OnNoButtonTapped);
        }

        private void OnNoPressed()
        {
            // The pop comes before the callback, so a screen the callback pushes is not removed by
            // this pop.
            ScreenLoader.PopScreen();
            OnNoTappedSignal.Dispatch();
        }

        private void OnYesPressed()
        {
            ScreenLoader.PopScreen();
            OnYesTappedSignal.Dispatch();
        }
    }
}
