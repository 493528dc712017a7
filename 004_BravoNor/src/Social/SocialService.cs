/*
 * Gathers the game's social layer behind one interface. It covers offline and kill-switch checks,
 * startup with a callback for each initialization outcome, persona names, the friends list, chat,
 * presence, and identity conflict handling. Platform sign-in and achievements have their own
 * members. Add and Remove pairs let other code follow authentication and identity-conflict
 * changes, and removal takes the same delegate that was added.
 */
using System;
using System.Collections.Generic;
using IxlaRia;

namespace BravoNor.Social
{
    public interface SocialService
    {
        bool IsOffline();
        bool IsKillSwitched();
        /// <summary>
        /// Takes two callbacks: one for when initialization is invoked, and one for when it fails
        /// without an identity.
        /// </summary>
        void Start(Action onNimbleInitializeInvoked, Action onNimbleInitializeFailedWithoutIdentity);
        void InitiateSocialComponents();
        void TriggerStandaloneInitiateIdentityComponent();
        bool GetAllowIdentityReconciliationScreen();
        void SetAllowIdentityReconciliationScreen(bool val);
        bool HasPersonaNameBeenSetByUser();
        string GetPersonaNameSetByUser();
        void ShowPersonaNameSelector(Action personaNameSetSuccessAction);
        void ShowSocialButton();
        void HideSocialButton();
        /// <summary>
        /// Reports connectivity by calling one of two callbacks rather than returning a value.
        /// </summary>
        void CheckNetworkConnectivity(Action onConnected, Action onNotConnected);
        void CoppaAgeEntered();
        void CoppaAgeEnteredForEditor(int age);
        void ShowFriendsList();
        void HideFriendsList();
        void ToggleFriendsList();
        /// <summary>
        /// The flag defaults to false, so a call with no argument acts as if it did not come from
        /// the returning-player screen.
        /// </summary>
        void ShowIdentitySettingsScreen(bool isComingFromReturningPlayerScreen = false);
        void ShowIdentityReconciliationScreen();
        /// <summary>
        /// Returns a bool instead of void, so the caller learns the outcome of handling the back
        /// button.
        /// </summary>
        bool HandleAndroidBackButton();
        bool HasConflictedIds();
        void CloseAllSocialScreenViews();
        bool AreSocialScreenViewsOpen();
        void SetSocialNetworkBlockingPopup(ISocialNetworkBlockingPopup popup);
        ISocialNetworkBlockingPopup GetSocialNetworkBlockingPopup();
        void GoogleSignIn();
        void GoogleSignOut();
        void GoogleShowAchievementsMenu();
        void GoogleUnlockAchievement(string achievementId);
        void GoogleIncrementAchievement(string achievementId, int incrementValue);
        void CheckIfAuthenticatedByGoogle();
        /// <summary>
        /// Has a setter, unlike WasPersonaAuthenticatedByGameCenter below, which can only be read.
        /// </summary>
        bool WasPersonaAuthenticatedByGoogle { get; set; }
        void AddWasPersonaAuthenticatedByGoogleListener(Action<bool> wasAuthenticatedByGoogleListener);
        void RemoveWasPersonaAuthenticatedByGoogleListener(Action<bool> wasAuthenticatedByGoogleListener);
        void StartGameCenterLoginFlow();
        /// <summary>
        /// Adds the logged-in and cancel listeners together; RemoveGameCenterLoginListeners takes
        /// the same pair to detach them.
        /// </summary>
        void AddGameCenterLoginListeners(Action gameCenterLoggedInListener, Action gameCenterLoginCancelListener);
        void RemoveGameCenterLoginListeners(Action gameCenterLoggedInListener, Action gameCenterLoginCancelListener);
        /// <summary>
        /// Unlike the other listener pairs, this pair takes no delegate argument.
        /// </summary>
        void AddWasPersonaAuthenticatedByGameCenterListener();
        void RemoveWasPersonaAuthenticatedByGameCenterListener();
        /// <summary>
        /// Conflict listeners receive a bool, as do the dismissed-dialog listeners below.
        /// </summary>
        void AddIdentityConflictListener(Action<bool> identityConflictListener);
        void RemoveIdentityConflictListener(Action<bool> identityConflictListener);
        void AddIdentityConflictScreenBlockingDialogDismissedListener(Action<bool> identityConflictScreenDismissedListener);
        void RemoveIdentityConflictScreenBlockingDialogDismissedListener(Action<bool> identityConflictScreenDismissedListener);
        void ShowGameCenterPersonaConflictScreen();
        bool WasPersonaAuthenticatedByGameCenter { get; }
        bool HasConflictedPersonaUserDataFromGameServer { get; }
        void CheatResetPersonaName();
        void CheatShowMenu();
        List<string> GetConflictedPersonaIDs();
        List<string> GetFriendsPersionaIds();

        int GetChatUnreadMessageCount();

        /// <summary>
        /// Cheat entry that starts a fetch of data for identity reconciliation, for the given
        /// persona ids.
        /// </summary>
        void Cheat_StartFetchDataForIdentityReconciliationSignal(List<string> personaIDs);
        void AddFriendRecordFilters();
        void SetPresenceStatus(string status);
        string GetPresenceStatusKey();
        /// <summary>
        /// UserPresence comes from the IxlaRia namespace imported above.
        /// </summary>
        void PresenceAddCustomDefinition(UserPresence presence);
    }
}
