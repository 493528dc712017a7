/*
 * Declares a parameterless signal and a command that shows the social button through
 * SocialButtonController.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ShowSocialButtonSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class ShowSocialButtonCommand : Command
    {
        [Inject]
        public SocialButtonController SocialButtonController { get; set; }

        public override void Execute()
        {
            this.SocialButtonController.ShowSocialButton();
        }
    }
}
