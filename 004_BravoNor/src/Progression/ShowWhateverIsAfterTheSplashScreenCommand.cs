/*
 * Decides the first screen after the splash screen. It records the first-comic-close funnel event,
 * then shows the prologue narrative while the PrologueNarrativeShown tag is zero. Otherwise it
 * routes by plant FTUE stage: an FTUE battle, a deck editor tutorial, or the landing screen.
 */
using System;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LandingScreen;
using BravoNor.SplashScreen;

namespace BravoNor.Progression
{
    public class ShowWhateverIsAfterTheSplashScreenCommand : HeroesCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public ShowLandingScreenSignal ShowLandingScreenSignal { private get; set; }

        [Inject]
        public ShowGameSignal ShowGameSignal { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public ShowDeckEditorFtueSignal ShowDeckEditorFtueSignal { private get; set; }

        [Inject]
        public ShowPrologueNarrativeSignal ShowPrologueNarrativeSignal { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        public override void Execute()
        {
            // Set before any branch, so every path leaves this player id in the selection data.
            GameConfig.PlayerSelectionData.PlayerId = "10";

            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.FirstComicClose);

            // Returning here means the FTUE routing below does not run in the same call.
            if (UserService.GetTagValue(UserTag.PrologueNarrativeShown) == 0)
            {
                ShowPrologueNarrativeSignal.Dispatch();
                return;
            }

            switch (ProgressionUtility.GetPlantFtueProgress())
            {
                case PlantFtueProgress.InNode:
                    // GameConfig is pointed at the current FTUE node before ShowGameSignal fires,
                    // so the game starts from that node.
                    ProgressionUtility.SetGameConfigWithFtueProgression();
                    ShowGameSignal.Dispatch();
                    break;
                case PlantFtueProgress.InDeckbuilderTutorial1:
                case PlantFtueProgress.InDeckbuilderTutorial2:
                case PlantFtueProgress.InDeckbuilderTutorial3:
                    // The stage is computed again here and passed on, so the deck editor gets
                    // which of the three tutorials applies.
                    ShowDeckEditorFtueSignal.Dispatch(ProgressionUtility.GetPlantFtueProgress());
                    break;
                case PlantFtueProgress.Done:
                    ShowLandingScreenSignal.Dispatch();
                    break;
                default:
                    // Reached only for a stage value outside the four handled members.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
