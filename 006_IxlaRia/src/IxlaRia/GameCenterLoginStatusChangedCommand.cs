/*
 * Passes the int carried by GameCenterLoginStatusChangedSignal, injected as LoginStatus, on to the
 * authentication manager's status handler.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class GameCenterLoginStatusChangedCommand : Command
    {
        [Inject]
        public int LoginStatus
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
            GameCenterAuthenticationManager.OnLoginStatusChanged(LoginStatus);
        }
    }
}
