/*
 * Runs when Game Center login is cancelled. It clears the static logged-in flag and the alias,
 * undoing what FetchGameCenterUserInfoCommand sets.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class InvalidateGameCenterInfoCommand : Command
    {
        [Inject]
        public IxlaRiaUser IxlaRiaUser
        {
            get;
            set;
        }

        public override void Execute()
        {
            IxlaRiaUser.StaticIsUserLoggedIntoGameCenter = false;
            InvalidatePlayerGameCenterAlias();
        }

        private void InvalidatePlayerGameCenterAlias()
        {
            IxlaRiaUser.StaticPlayerGameCenterAlias = string.Empty;
        }
    }
}
