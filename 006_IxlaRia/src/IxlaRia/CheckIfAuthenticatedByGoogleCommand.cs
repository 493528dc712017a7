/*
 * Asks the wrapper whether the player is signed in to Google and rebroadcasts the answer as a bool
 * signal. The wrapper replies through a callback, so the command stays alive until it answers.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class CheckIfAuthenticatedByGoogleCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper
        {
            get;
            set;
        }

        [Inject]
        public GetPersonaWasAuthenticatedByGoogleSignal GetPersonaWasAuthenticatedByGoogleSignal
        {
            get;
            set;
        }

        public override void Execute()
        {
            // Retain stops the command from finishing when Execute returns; Release in the
            // callback ends it.
            Retain();
            IxlaRiaWrapper.HasPlayerLoggedIntoGoogle(HasPlayerLoggedIntoGoogleCallback);
        }

        public void HasPlayerLoggedIntoGoogleCallback(Carrot.Command command)
        {
            // command.IsSuccess is the signed-in answer that listeners receive.
            GetPersonaWasAuthenticatedByGoogleSignal.Dispatch(command.IsSuccess);
            Release();
        }
    }
}
