/*
 * Runs when Game Center login succeeds, through GameCenterBinder. It marks the user as logged in
 * on a static flag and copies the player alias from the authentication manager.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FetchGameCenterUserInfoCommand : Command
    {
        [Inject]
        public IxlaRiaUser IxlaRiaUser
        {
            get;
            set;
        }

        [Inject]
        public IGameCenterAuthenticationManager GameCenterAuthenticationManager
        {
            get;
            set;
        }

        public override void Execute()
        {
            IxlaRiaUser.StaticIsUserLoggedIntoGameCenter = true;
            FetchGameCenterPlayerAlias();
        }

        private void FetchGameCenterPlayerAlias()
        {
            // Reset first, so a null alias from the manager leaves an empty string rather than a
            // previous player's alias.
            IxlaRiaUser.StaticPlayerGameCenterAlias = string.Empty;
            string gameCenterAlias = GameCenterAuthenticationManager.GetGameCenterPlayerAlias();

            if(gameCenterAlias != null)
            {
                IxlaRiaUser.StaticPlayerGameCenterAlias = gameCenterAlias;
            }
        }
    }
}
