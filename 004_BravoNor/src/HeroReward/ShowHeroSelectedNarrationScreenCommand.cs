/*
 * Shows the narrative for the hero just chosen, or dispatches the dismissed signal at once when a
 * client property turns hero intro narratives off. The prefab path is the shared narrative folder
 * plus the selected hero id. The narrative's completion dispatches the dismissed signal.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.HeroReward
{
    public class ShowHeroSelectedNarrationScreenCommand : HeroesCommand
    {
        [Inject] public HeroRewardChoiceConfig HeroRewardChoiceConfig { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public NarrativeLoadableScreen Screen { private get; set; }
        [Inject] public HeroRewardNarrativeDismissedSignal HeroRewardNarrativeDismissedSignal { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }

        public override void Execute()
        {
            if (NarrativesDisabled())
            {
                HeroRewardNarrativeDismissedSignal.Dispatch();
                return;
            }

            Screen.Name = "HeroRewardSelectedNarrativeScreen";
            Screen.PrefabPaths.Add(ProgressionNarrativeScreenManager.HERO_NARRATIVE_LOCATION + HeroRewardChoiceConfig.SelectedHeroId);
            Screen.EnableTouchScript = true;
            // AddOnce detaches after the first completion, so a later completion of the same
            // screen object does not dispatch the signal again.
            Screen.OnNarrativeComplete.AddOnce(HeroRewardNarrativeDismissedSignal.Dispatch);
            ScreenLoader.ReplaceScreenAsync(Screen);
        }

        private bool NarrativesDisabled()
        {
            return GatsClient.GetBooleanProperty("TurnOffNarratives_HeroIntro", false);
        }
    }
}
