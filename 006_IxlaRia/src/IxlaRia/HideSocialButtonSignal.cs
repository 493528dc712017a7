/*
 * Declares a parameterless signal and a command whose Execute hides the social button through
 * SocialButtonController.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class HideSocialButtonSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class HideSocialButtonCommand : Command
    {
        [Inject]
        public SocialButtonController SocialButtonController { get; set; }

        public override void Execute()
        {
            this.SocialButtonController.HideSocialButton();
        }
    }
}
