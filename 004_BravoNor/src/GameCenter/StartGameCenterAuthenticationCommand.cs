/*
 * Runs the Game Center sign-in as a timed command that stays retained until the sign-in and
 * identity checks settle. OnExecute registers login, identity-conflict and reconciliation-lookup
 * listeners, then starts the login flow; handlers remove their listeners and call Release when
 * their path is done. A failed login releases at once. A login authenticated by Game Center, or
 * one made while offline, releases after dropping the remaining listeners. A detected identity
 * conflict enables the reconciliation screen and waits for the lookup data before releasing.
 */
using BravoNor.Application;
using BravoNor.Identity;
using BravoNor.Social;
using UnityEngine;

namespace BravoNor.GameCenter
{
    public class StartGameCenterAuthenticationCommand : TimedCommand
    {
        [Inject]
        public SocialService HeroesSocialService { private get; set; }

        [Inject]
        public OnLookUpDataForIdentityReconciliationCompletedSignal OnLookUpDataForIdentityReconciliationSignal { private get; set; }

        protected override void OnExecute()
        {
            // Retain keeps the command alive past OnExecute; the listeners are attached before the
            // login flow starts so an early callback still reaches them.
            Retain();

            HeroesSocialService.AddGameCenterLoginListeners(LoginToGameCenterSucceeded, LoginToGameCenterFailed);
            HeroesSocialService.AddIdentityConflictListener(OnIdentityConflict);
            OnLookUpDataForIdentityReconciliationSignal.AddListener(OnLookUpDataForIdentityReconciliationFetched);

            HeroesSocialService.StartGameCenterLoginFlow();
        }

        private void LoginToGameCenterSucceeded()
        {
            IxlaRiaLog.Log("StartGameCenterAuthenticationCommand LoginToGameCenterSucceeded ");
            HeroesSocialService.RemoveGameCenterLoginListeners(LoginToGameCenterSucceeded, LoginToGameCenterFailed);

            // If login succeeded but neither branch applies, the command stays retained and waits
            // on the identity-conflict or lookup callbacks.
            if (HeroesSocialService.WasPersonaAuthenticatedByGameCenter)
            {
                IxlaRiaLog.Log("StartGameCenterAuthenticationCommand WasAuthenticatedByGameCenter");
                HeroesSocialService.RemoveIdentityConflictListener(OnIdentityConflict);
                OnLookUpDataForIdentityReconciliationSignal.RemoveListener(OnLookUpDataForIdentityReconciliationFetched);

                Release();
            }
            else if (HeroesSocialService.IsOffline())
            {
                // Allow the sequence to finish when the player is offline, since an offline player cannot be identified.
                ReleaseCommandAndCleanUpIfPlayerIsOffline();
            }
        }

        private void ReleaseCommandAndCleanUpIfPlayerIsOffline()
        {
            HeroesSocialService.RemoveIdentityConflictListener(OnIdentityConflict);
            OnLookUpDataForIdentityReconciliationSignal.RemoveListener(OnLookUpDataForIdentityReconciliationFetched);
            Release();
        }

        private void LoginToGameCenterFailed()
        {
            IxlaRiaLog.Log("StartGameCenterAuthenticationCommand LoginToGameCenterFailed");
            HeroesSocialService.RemoveGameCenterLoginListeners(LoginToGameCenterSucceeded, LoginToGameCenterFailed);
            HeroesSocialService.RemoveIdentityConflictListener(OnIdentityConflict);
            OnLookUpDataForIdentityReconciliationSignal.RemoveListener(OnLookUpDataForIdentityReconciliationFetched);

            Release();
        }

        /// <summary>
        /// The conflict listener is removed on the first report, so only one conflict result is
        /// handled.
        /// </summary>
        private void OnIdentityConflict(bool identityConflicted)
        {
            IxlaRiaLog.Log("StartGameCenterAuthenticationCommand OnIdentityConflict: " + identityConflicted);
            HeroesSocialService.RemoveIdentityConflictListener(OnIdentityConflict);

            // No Release here: the command keeps waiting for the reconciliation lookup signal,
            // whose handler releases it.
            if (identityConflicted)
            {
                // We need to show the pop up that will ask what save data to use: Server/LocalFile/GameCenter
                HeroesSocialService.SetAllowIdentityReconciliationScreen(true);
            }
            else
            {
                Release();
            }
        }

        private void OnLookUpDataForIdentityReconciliationFetched(IdentityDataSet identityDataSet)
        {
            IxlaRiaLog.Log("StartGameCenterAuthenticationCommand OnLookUpDataForIdentityReconciliationFetched: ");
            OnLookUpDataForIdentityReconciliationSignal.RemoveListener(OnLookUpDataForIdentityReconciliationFetched);

            Release();
        }
    }
}
