/*
 * Drives the account settings screen that lists linked sign-in services.
 * ShowIdentitySettingsScreen loads the menu view and fills it with two rows, Facebook first and
 * Google Play second, each set up with its current sign-in state. Unless the screen is reached
 * from the returning-player screen, it also records account settings as the current social feature
 * for telemetry. The login and logout methods are called by IdentitySettingsEntryMediator when a
 * row's button fires. They start the matching sign-in or sign-out and then close View, so
 * ShowIdentitySettingsScreen must have loaded it first.
 */
namespace IxlaRia
{
    using IxlaRia;
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    public class IdentitySettingsController
    {
        /// <summary>
        /// Set by ShowIdentitySettingsScreen and closed by each login and logout method.
        /// </summary>
        private IdentitySettingsMenuView View;
        private IdentitySettingsEntryView[] Entries;
        /// <summary>
        /// Row count for AddEntriesForSecondaryAuthenticators, where only index 0 (Facebook) and
        /// index 1 (Google Play) have a setup branch.
        /// </summary>
        private int NUMBER_OF_SECONDARY_AUTHENTICATORS = 2;

        #region Injections

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel { get; set; }

        [Inject]
        public GoogleSignInSignal GoogleSignInSignal { get; set; }

        [Inject]
        public GoogleSignOutSignal GoogleSignOutSignal { get; set; }

        #endregion

        /// <summary>
        /// Shows the identity settings screen.
        /// </summary>
        public void ShowIdentitySettingsScreen(bool isComingFromReturningPlayerScreen = false)
        {
            // Coming from the returning-player screen leaves CurrentSocialFeature at whatever
            // value it already held.
            if (!isComingFromReturningPlayerScreen)
            {
                this.IxlaRiaTelemetryModel.CurrentSocialFeature = IxlaRia.IxlaRiaTelemetryModel.LastSocialFeatureAccessed.ACCOUNT_SETTINGS;
            }

            View = ScreenLoader.LoadScreenView<IdentitySettingsMenuView>(GlobalValues.IDENTITY_SETTINGS_MENU_PREFAB_PATH);
            AddEntriesForSecondaryAuthenticators();
        }

        /// <summary>
        /// Adds entries by instantiating a new entry for each secondary authenticator.
        /// </summary>
        private void AddEntriesForSecondaryAuthenticators()
        {
            // Without a loaded menu there is no list parent to attach rows to, so no rows are
            // built and Entries keeps its earlier value.
            if (View == null)
            {
                return;
            }

            Entries = new IdentitySettingsEntryView[NUMBER_OF_SECONDARY_AUTHENTICATORS];
            for (int iterator = 0; iterator < NUMBER_OF_SECONDARY_AUTHENTICATORS; iterator++)
            {
                Entries[iterator] = ScreenLoader.LoadView<IdentitySettingsEntryView>(GlobalValues.IDENTITY_SETTINGS_LIST_ITEM_PREFAB_PATH, View.GetIdentitySettingsListParent());
                // A row that fails to load stays null in Entries and gets no setup.
                if (Entries[iterator] != null)
                {
                    if (iterator == 0)
                    {
                        // Facebook
                        Entries[iterator].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK, NimbleFacebookWrapper.isLoggedIn);
                        // Name and picture are filled only when signed in to Facebook; otherwise
                        // the row keeps just its logged-out setup.
                        if (NimbleFacebookWrapper.isLoggedIn)
                        {
                            Entries[iterator].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.FACEBOOK,
                                IxlaRiaUser.PlayerFBName,
                                IxlaRiaUser.PlayerFBPicUrl);
                        }
                    }
                    else if (iterator == 1)
                    {
                        //Google
                        Entries[iterator].Setup(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.authenticated);
                        string url = string.Empty;
                        // Unlike the Facebook row, the Google row is always given a name and
                        // avatar URL, whether or not the local user is authenticated.
                        url = (Social.Active.localUser as GooglePlayGames.PlayGamesLocalUser).AvatarURL;
                        Entries[iterator].PopulatePlayerNameAndImage(IdentitySettingsEntryView.SECONDARY_AUTHENTICATOR_TYPE.GOOGLE_PLAY, Social.localUser.userName, url);
                    }
                }
            }
        }

        /// <summary>
        /// Handles logging into the Facebook account.
        /// </summary>
        public void LoginFacebook()
        {
            // The menu closes as soon as login starts, and the rows are not refreshed here because
            // their state was set when they were built.
            IxlaRiaWrapper.LoginToFacebook();
            View.Close();
        }

        /// <summary>
        /// Handles logging out of the Facebook account.
        /// </summary>
        public void LogoutFacebook()
        {
            IxlaRiaWrapper.LogoutOfFacebook();
            View.Close();
        }

        /// <summary>
        /// Handles logging into the Google Play account.
        /// </summary>
        public void LoginGooglePlay()
        {
            // Google sign-in is requested by dispatching a signal, while Facebook login goes
            // through IxlaRiaWrapper.
            GoogleSignInSignal.Dispatch();
            View.Close();
        }

        /// <summary>
        /// Handles logging out of the GooglePlay account.
        /// </summary>
        public void LogoutGooglePlay()
        {
            GoogleSignOutSignal.Dispatch();
            View.Close();
        }
    }
}
