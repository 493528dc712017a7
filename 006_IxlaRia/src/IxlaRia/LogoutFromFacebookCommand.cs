/*
 * Declares payload-free signals for a Facebook logout request and its success, plus the command
 * that hands logout to the injected wrapper.
 */
using IxlaRia;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class LogoutFromFacebookSignal : global::strange.extensions.signal.impl.Signal
    {

    }

    public class LogoutFromFacebookSignalSuccessful : global::strange.extensions.signal.impl.Signal
    {
    }

    public class LogoutFromFacebookCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.LogoutOfFacebook();
        }
    }
}
