/*
 * Fills the HQ overlay once on registration for the faction set on the view. The plant overlay
 * always gets data. The zombie overlay gets data only when the zombie HQ is unlocked and its
 * unlock sequence is not pending; otherwise the overlay is hidden. The current progression node
 * supplies the position in the row, and that node's config supplies the title and node count.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
    public class LandingScreenHqOverlayMediator : Mediator
    {
        private const string CONTINUE_LOC_KEY = "LANDING_SCREEN_CONTINUE";
        private const string PLAY_LOC_KEY = "LANDING_SCREEN_PLAY";

        [Inject]
        public LandingScreenHqOverlay View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizedText { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }

        [Inject]
        public ProgressionDataService ProgressionDataService { private get; set; }

        public override void OnRegister()
        {
            bool isActive = GetIsActive();

            if (isActive)
            {
                SetProgressData();
            }
            else
            {
                View.Hide();
            }
        }

        private void SetProgressData()
        {
            var progressionNode = GetProgressionNode();
            var progressionConfig = GetProgressionConfig(progressionNode);

            // With no current node or no config, nothing is set, and the overlay stays visible
            // with whatever text the prefab holds instead of being hidden.
            if (progressionConfig != null)
            {
                SetDataInView(progressionConfig, progressionNode);
            }
        }

        private bool GetIsActive()
        {
            // Any faction other than Plants takes the zombie checks below.
            if (View.Faction == FactionType.Plants)
            {
                return true;
            }

            //for zombies we hide while the unlock sequence is still to be shown
            bool shouldShowZombieHqUnlockSequence = FeatureUnlockUtils.ShouldShowZombieHqUnlockSequence();

            // A pending unlock sequence hides the overlay even when the zombie HQ is already
            // unlocked.
            if (shouldShowZombieHqUnlockSequence)
            {
                return false;
            }

            bool isUnlocked = FeatureUnlockUtils.IsZombieHqUnlocked();
            return isUnlocked;
        }

        private ProgressionNode GetProgressionNode()
        {
            if (View.Faction == FactionType.Plants)
            {
                return ProgressionUtility.GetCurrentPlantProgressionNode();
            }

            // Any faction other than Plants reads the zombie node.
            return ProgressionUtility.GetCurrentZombieProgressionNode();
        }

        private ProgressionConfig GetProgressionConfig(ProgressionNode progressionNode)
        {
            if (progressionNode != null)
            {
                return ProgressionDataService.GetProgressionConfig(progressionNode.ProgressionName);
            }

            return null;
        }

        private void SetDataInView(ProgressionConfig progressionConfig, ProgressionNode progressionNode)
        {
            string titleString = LocalizedText.TranslateString(progressionConfig.TitleKey);
            View.SetTitle(titleString);
            // NodeIndex is shown unchanged against the node count, so index 0 in a 5-node row
            // shows "0/5".
            View.SetProgress(progressionNode.NodeIndex, progressionConfig.NodeIds.Count);

            // Index 0 counts as the start of a row, showing the new badge and the play text; any
            // other index hides the badge and shows the continue text.
            bool isNewRow = progressionNode.NodeIndex == 0;
            View.SetNewBadgeVisibility(isNewRow);

            string actionKey = isNewRow ? PLAY_LOC_KEY : CONTINUE_LOC_KEY;
            string actionText = LocalizedText.TranslateString(actionKey);
            View.SetActionText(actionText);
        }
    }
}
