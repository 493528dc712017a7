/*
 * Dismisses the generic error dialog: the command pops the top screen, then invokes the optional
 * OnDialogDismissed callback from the injected parameters. The pop comes first so the callback
 * runs after the dialog is gone, and a null callback is skipped.
 */
using BravoNor.Application;
using BravoNor.Engine.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class HideGenericErrorMessageSignal : Signal<GenericErrorMessageBoxParameters> {}

    public class HideGenericErrorMessageCommand: HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public GenericErrorMessageBoxParameters Parameters { private get; set; }

        public override void Execute()
        {
            ScreenLoader.PopScreen();

            if (Parameters.OnDialogDismissed != null)
            {
                Parameters.OnDialogDismissed.Invoke();
            }
        }
    }
}
