/*
 * Asks the wrapper whether the player is logged into Game Center, then chooses the manager call. A
 * soft restart always takes the soft-restart path and passes the result through. Otherwise a
 * success logs in directly and a failure shows the login screen. Unlike the Google check, this
 * command does not call Retain before the asynchronous query.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class LoginToGameCenterCommand : Command
    {
        [Inject]
        public IGameCenterAuthenticationManager GameCenterManager
        {
            get;
            set;
        }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper
        {
            get;
            set;
        }

        [Inject]
        public AntConfig AntConfig
        {
            get;
            set;
        }

        public override void Execute()
        {
            IxlaRiaWrapper.HasPlayerLoggedIntoGameCenter(HasPlayerLoggedIntoGameCenterCallback);
        }

        public void HasPlayerLoggedIntoGameCenterCallback(Carrot.Command command)
        {
            // Checked before IsSuccess, so during a soft restart the other two branches never run.
            if (AntConfig.IsAppSoftRestarting)
            {
                GameCenterManager.LoginToGameCenterFromGameSoftRestart(command.IsSuccess);
            }
            else if (command.IsSuccess)
            {
                GameCenterManager.LoginToGameCenter();
            }
            else
            {
                GameCenterManager.ShowLoginToGameCenterScreen();
            }
        }
    }
}
