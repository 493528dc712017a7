/*
 * Tags the user as having seen the zombie headquarters unlock and saves. It then shows the zombie
 * headquarters directly when a remote property disables narratives, or else after a narrative
 * screen completes. The narrative's screen name lets ShowZombieHeadQuartersCommand recognise it as
 * the top screen.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.HeroReward;
using BravoNor.Identity;
using BravoNor.Social;
using BravoNor.UI;

namespace BravoNor.HeadQuarters
{
    public class ShowZombieHqUnlockNarrativeCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public UserService UserService { private get; set; }
        [Inject] public NarrativeLoadableScreen Screen { private get; set; }
        [Inject] public GatsClientInterface GatsClient { private get; set; }
        [Inject] public ShowZombieHeadQuartersSignal ShowZombieHeadQuartersSignal { private get; set; }

        public override void Execute()
        {
            UserService.Tag(UserTag.HasSeenZombieHqUnlock);
            UserService.Save();
            if(NarrativesDisabled())
            {
                ShowZombieHeadQuartersSignal.Dispatch();
            }
            else
            {
                ShowNarrative();
            }
        }

        private void ShowNarrative()
        {
            Screen.PrefabPaths.Add("Prefabs/FTUE/Interstitial_03");
            Screen.Name = "ZombieHqUnlockNarrative";
            Screen.EnableTouchScript = true;
            // Replaces the whole ScreenConfig, so the top HUD is hidden during the narrative.
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.HiddenConfig,
                Presence = HeroesPresenceKey.Busy
            };
            // AddOnce means one completion dispatches the headquarters signal a single time; this
            // command does not retain itself while waiting.
            Screen.OnNarrativeComplete.AddOnce(ShowZombieHeadQuartersSignal.Dispatch);
            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }

        private bool NarrativesDisabled() => GatsClient.GetBooleanProperty("TurnOffNarratives_ZombieHQ");
    }
}
