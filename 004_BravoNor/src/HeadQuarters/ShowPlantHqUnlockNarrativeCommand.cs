/*
 * Plays the plant headquarters unlock narrative. If that headquarters is already unlocked, it goes
 * straight to the landing screen. Otherwise it records funnel and user-tag progress, then either
 * loads the narrative screen or, when a remote property turns narratives off, finishes at once.
 * The command is retained across the asynchronous narrative and released in
 * HandleNarrativeComplete, which logs the comic-close event and shows the landing screen.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Data;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.LandingScreen;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Social;

namespace BravoNor.HeadQuarters
{
    public class ShowPlantHqUnlockNarrativeCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public ShowLandingScreenSignal ShowLandingScreenSignal { private get; set; }
        [Inject] public FeatureUnlockUtils FeatureUnlockUtils { private get; set; }
        [Inject] public NarrativeLoadableScreen Screen { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void Execute()
        {
            if(FeatureUnlockUtils.IsPlantHqUnlocked())
            {
                ShowLandingScreenSignal.Dispatch();
                return;
            }
            // Retain keeps the command alive until HandleNarrativeComplete calls Release; the
            // early-return path above is never retained and never released.
            Retain();

            RecordUserProgress();

            if( NarrativesDisabled())
            {
                HandleNarrativeComplete();
            }
            else
            {
                LoadNarrativeScreen();
            }
        }

        private void RecordUserProgress()
        {
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ThirdComicStart);
            // The tag is saved before any narrative shows, not after it completes.
            UserService.Tag( UserTag.HasSeenPlantHqUnlock );
            UserService.Save();
        }

        private bool NarrativesDisabled() => GatsClient.GetBooleanProperty("TurnOffNarratives_PlantHQ");

        private void LoadNarrativeScreen()
        {
            Screen.PrefabPaths.Add($"Prefabs/UI/HeroNarratives/CalltoAction");
            Screen.Name = "PlantHqUnlockNarrative";
            Screen.EnableTouchScript = true;
            // AddOnce removes the listener after its first call, so completion runs
            // HandleNarrativeComplete, and Release, a single time.
            Screen.OnNarrativeComplete.AddOnce(HandleNarrativeComplete);

            // Only Presence changes here; the rest of the existing ScreenConfig is kept.
            Screen.ScreenConfig.Presence = HeroesPresenceKey.Busy;

            ScreenLoader.PopAllAndShow(Screen);
        }

        private void HandleNarrativeComplete()
        {
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.ThirdComicClose);
            
            ShowLandingScreenSignal.Dispatch();
            Release();
        }

    }
}
