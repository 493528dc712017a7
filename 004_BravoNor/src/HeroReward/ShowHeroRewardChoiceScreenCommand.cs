/*
 * Shows the hero reward choice screen, or dispatches the skipped signal when fewer than two hero
 * ids are offered. It fills the injected loadable screen with the config, the start and loaded
 * signals, a name and a prefab path. It then starts the screen's wait for its view and passes the
 * screen to the loader along with NextScreenName.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.HeroReward
{
    public class ShowHeroRewardChoiceScreenCommand : HeroesCommand
    {
        [Inject] public HeroRewardChoiceConfig HeroRewardChoiceConfig { private get; set; }
        [Inject] public string NextScreenName { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public HeroRewardChoiceLoadableScreen Screen { private get; set; }
        [Inject] public HeroRewardChoiceStartSignal HeroRewardChoiceStartSignal { private get; set; }
        [Inject] public HeroRewardChoiceLoadedSignal HeroRewardChoiceLoadedSignal { private get; set; }
        [Inject] public HeroRewardChoiceSkippedSignal HeroRewardChoiceSkippedSignal { private get; set; }

        public override void Execute()
        {
            if (HeroRewardChoiceConfig.HeroIds.Count < 2)
            {
                // Don't show the screen if there aren't enough heroes to choose from - just skip this reward.
                HeroRewardChoiceSkippedSignal.Dispatch(HeroRewardChoiceConfig);
                return;
            }

            Screen.HeroRewardChoiceConfig = HeroRewardChoiceConfig;
            Screen.StartSignal = HeroRewardChoiceStartSignal;
            Screen.LoadedSignal = HeroRewardChoiceLoadedSignal;
            Screen.Name = "HeroRewardChoiceScreen";
            Screen.PrefabPaths.Add("Prefabs/UI/HeroRewardChoiceScreen");
            // Must run before loading begins, so the loaded listener is attached before the view
            // can dispatch that signal.
            Screen.StartWaitingForView();
            ScreenLoader.PopToScreenThenReplaceAndMaintainAsync(NextScreenName, Screen);
        }
    }
}
