/*
 * Reports through its status whether Google is among the authenticators Nexus is logged in with,
 * and completes within StartCommand. Fail_NotConnected is set first and replaced by Success only
 * on a matching entry, so an empty set leaves the command failed.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;

namespace NimbleCommands
{
    public class NimbleCommand_IsLoggedIntoGoogle : NimbleCommand
    {

        public NimbleCommand_IsLoggedIntoGoogle() : base()
        {
        }

        protected override void StartCommand()
        {
            SetStatus(NimbleCommandStatus.Fail_NotConnected);
            HashSet<string> attemptedAuthenticators = NimbleNexus.GetLoggedInAuthenticators();
            foreach (string authenticatorType in attemptedAuthenticators)
            {
                if (authenticatorType.Equals(GlobalValues.AUTHENTICATOR_GOOGLE))
                {
                    SetStatus(CommandStatus.Success);
                }
            }
            OnDone();
        }
    }
}
