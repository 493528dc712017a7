/*
 * Sets up the settings tab once, on register, from the current game state; nothing here updates it
 * afterwards.
 */
using BravoNor.Game;
using BravoNor.AgeGate;
using strange.extensions.mediation.impl;

namespace BravoNor.SettingsScreen
{
    public class SettingsTabViewMediator : Mediator
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public GameConfigUtils GameConfigUtils { private get; set; }

        [Inject]
        public SettingsTabView View { private get; set; }

        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        [Inject]
        public SettingsScreenModel SettingsScreenModel { private get; set; }
 
        public override void OnRegister()
        {
            View.SetForInGame(GameConfig.IsGameInProgress);
            View.SetForConcede(GameConfigUtils.CanConcede());
            // The account-info button appears only when settings was opened from LandingScreen, as
            // recorded by ShowSettingsButtonView, and the age validation service reports
            // compliance.
            View.SetAccountsInfoButtonVisible( SettingsScreenModel.ShowIdentitySettingsButton && AgeValidationService.IsAgeCompliant() );
        }
    }
}
