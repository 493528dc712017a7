/*
 * Decides whether the Game Center persona conflict screen must be shown. The command releases at
 * once when Game Center authenticated the persona, or when there is no conflicted server data with
 * at least one conflicted persona id. Otherwise it retains itself, listens for the screen's
 * dismissal and shows the screen.
 */
using BravoNor.Application;
using BravoNor.Identity;
using BravoNor.Social;

namespace BravoNor.GameCenter
{
    public class StartGameCenterIdentityConflictCommand : TimedCommand
    {
        [Inject]
        public SocialService HeroesSocialService { private get; set; }

        protected override void OnExecute()
        {
            IxlaRiaLog.Log("StartGameCenterIdentityConflictCommand");

            if (HeroesSocialService.WasPersonaAuthenticatedByGameCenter)
            {
                IxlaRiaLog.Log("StartGameCenterIdentityConflictCommand WasPersonaAuthenticatedByGameCenter");
                Release();
            }
            else if (HeroesSocialService.HasConflictedPersonaUserDataFromGameServer && HeroesSocialService.GetConflictedPersonaIDs().Count > 0)
            {
                IxlaRiaLog.Log("StartGameCenterIdentityConflictCommand showingconflict screen");
                Retain();
                HeroesSocialService.AddIdentityConflictScreenBlockingDialogDismissedListener(OnIdentityConflictScreenDismissed);
                HeroesSocialService.ShowGameCenterPersonaConflictScreen();
            }
            else
            {
                Release();
            }
        }

        /// <summary>
        /// Choosing a conflicted profile makes the command Fail, and any other dismissal releases
        /// it normally. The listener is removed first, so only one dismissal is handled.
        /// </summary>
        private void OnIdentityConflictScreenDismissed(bool hasSelectedConflictedProfile)
        {
            IxlaRiaLog.Log("StartGameCenterIdentityConflictCommand OnIdentityConflictScreenDismissed");
            HeroesSocialService.RemoveIdentityConflictScreenBlockingDialogDismissedListener(OnIdentityConflictScreenDismissed);

            if (hasSelectedConflictedProfile)
            {
                IxlaRiaLog.Log("StartGameCenterIdentityConflictCommand OnIdentityConflictScreenDismissed calling Fail on CommandSequence");
                Fail();
            }
            else
            {
                Release();
            }
        }
    }
}
