/*
 * Reports through its status whether Game Center is among the authenticators Nexus is logged in
 * with, and finishes synchronously inside StartCommand. The status starts as Fail_NotConnected and
 * becomes Success on a matching entry, so an empty set leaves it failed.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;

namespace NimbleCommands
{
    public class NimbleCommand_IsLoggedIntoGameCenter : NimbleCommand
    {

        public NimbleCommand_IsLoggedIntoGameCenter() : base()
        {
        }

        protected override void StartCommand()
        {
            SetStatus(NimbleCommandStatus.Fail_NotConnected);
            HashSet<string> attemptedAuthenticators = NimbleNexus.GetLoggedInAuthenticators();
            foreach (string authenticatorType in attemptedAuthenticators)
            {
                if (authenticatorType.Equals(GlobalValues.AUTHENTICATOR_IOS_GAME_CENTER))
                {
                    SetStatus(CommandStatus.Success);
                }
            }
            OnDone();
        }
    }
}
