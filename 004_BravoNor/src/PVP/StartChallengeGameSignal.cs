/*
 * Signal carrying a ChallengeState, plus the command that moves into the challenge holding screen.
 * The command adds the holding-tank prefab and wraps the challenge state in a
 * ChallengeHoldingTankConfig context. It sets the screen to no fade, a hidden top HUD and the
 * GamePvp presence, and disables the touch script. It then pops every screen and shows this one.
 */
using BravoNor.Common;
using BravoNor.Inventory;
using BravoNor.Social;
using IxlaRia;
using strange.extensions.signal.impl;
using BravoNor.UI;
using BravoNor.GameOver;

namespace BravoNor.PVP {
	public class StartChallengeGameSignal : Signal<ChallengeState>{}

	public class StartChallengeGameCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public ChallengeState ChallengeState { private get; set; }

        [Inject]
        public BravoNor.Common.ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreenWithContext Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/ChallengeHoldingTank");

            // Store the challenge state in the config for transition into the challenge holding screen
            Screen.Context = new ChallengeHoldingTankConfig
            {
                ChallengeState = ChallengeState,
            };

            Screen.ScreenConfig = new ScreenConfig
            {
                UseFade = false,
                HudConfig = TopHudConfig.HiddenConfig,
                Presence = HeroesPresenceKey.GamePvp
            };

            Screen.Name = "ChallengeHoldingTank";
            Screen.EnableTouchScript = false;

            // PopAllAndShow is used here, whereas ShowPvpCommand uses
            // ReplaceScreenAndMaintainAsync.
            ScreenLoader.PopAllAndShow(Screen);
        }
    }
}
