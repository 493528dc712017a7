/*
 * Shows the manual challenge screen. It fills the injected PrefabListLoadableScreen with the
 * challenge prefab path and a config with no fade and a hidden top HUD, then sets its name and
 * disables touch script. Finally it hands the screen to ScreenLoader.PopAllAndShow.
 */
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.UI;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class ShowManualChallengeScreenSignal : Signal
    {        
    }

    public class ShowManualChallengeScreenCommand : Command
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/ManualChallengeScreen");
            Screen.ScreenConfig = new ScreenConfig()
            {
                UseFade = false,
                HudConfig = TopHudConfig.HiddenConfig,
            };
            
            Screen.Name = "ChallengeHoldingTank";
            Screen.EnableTouchScript = false;
            
            ScreenLoader.PopAllAndShow(Screen);
        }
    }
}
