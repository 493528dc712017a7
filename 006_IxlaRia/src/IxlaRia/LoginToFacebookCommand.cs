/*
 * Declares payload-free signals for a Facebook login request and its outcomes, plus the command
 * bound to the request signal, which hands login to the injected wrapper.
 */
using IxlaRia;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class LoginToFacebookSignal : global::strange.extensions.signal.impl.Signal
    {

    }

    public class LoginToFacebookSignalSuccessful : global::strange.extensions.signal.impl.Signal
    {
    }

    public class LoginToFacebookSignalFailed : global::strange.extensions.signal.impl.Signal
    {

    }

    public class LoginToFacebookCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.LoginToFacebook();
        }
    }
}
