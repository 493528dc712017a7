/*
 * Connects the star reward screen to rank data. When the screen is announced as visible, it builds
 * a StarRewardsCalculator from the current and previous rank profiles, gives the view its
 * localized templates and starts the view's sequence. When the view reports that its exit
 * animation is done, the game over flow is told the screen has finished.
 */
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.PVP;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.GameOver
{
    public class StarRewardsScreenViewMediator : Mediator
    {
        [Inject]
        public StarRewardsScreenView View { private get; set; }
        [Inject]
        public StarRewardsScreenVisible StarRewardsScreenVisible { private get; set; }
        [Inject]
        public PvpRankViewDataProvider DataProvider { private get; set; }
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }
        [Inject]
        public LocalizationMapper LocalizedStrings { private get; set; }
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        [Inject]
        public GameConfig GameConfig { private get; set; }

        /// <summary>
        /// Localization keys rather than display text; SetupTemplateText translates them.
        /// </summary>
        private const string EARNED_STARS_TEMPLATE = "EARNED_STARS_TEMPLATE";
        private const string LOST_STARS_TEMPLATE = "LOST_STARS_TEMPLATE";

        public override void OnRegister()
        {
            StarRewardsScreenVisible.AddListener(OnVisible);

            View.DismissButtonSignal.AddListener(HandleDismiss);
        }

        public override void OnRemove()
        {
            StarRewardsScreenVisible.RemoveListener(OnVisible);

            View.DismissButtonSignal.RemoveListener(HandleDismiss);
        }

        private void OnVisible()
        {
            var currentData = DataProvider.GetCurrentProfileData();
            var previousData = DataProvider.GetPreviousProfileData();

            var starRewardsCalculator = new StarRewardsCalculator(currentData, previousData);

            // Must run before AnimateRankUpSequence, which formats the first label from these
            // templates immediately.
            SetupTemplateText(currentData);
            
            View.AnimateRankUpSequence(starRewardsCalculator);
        }

        private void SetupTemplateText(PvpRankProfileData currentData)
        {
            var earnedStarsTemplate = LocalizedStrings.TranslateString(EARNED_STARS_TEMPLATE);
            var lostStarsTemplate = LocalizedStrings.TranslateString(LOST_STARS_TEMPLATE);
            // The tier-up text is looked up for the rank in the current profile, not the previous
            // one.
            var tierTextString = DataProvider.GetTierUpString(currentData.CurrentRank);

            View.SetTemplateText(earnedStarsTemplate, lostStarsTemplate, tierTextString);
        }

        private void HandleDismiss()
        {
            GameOverFlowCoordinator.HandleStarRewardsScreenFinished();

            // The screen is popped only when no game is in progress; otherwise only the
            // coordinator is notified.
            if (!GameConfig.IsGameInProgress)
            {
                ScreenLoader.PopScreen();
            }
        }
    }
}
