/*
 * ShowInitialLoginPromptSignal carries a callback Action, which is injected into the command and
 * passed to the prompt screen as its Context. The screen is then overlaid as blocking, with no
 * fade, the top HUD hidden, presence set to Busy and touch script disabled.
 */
using System;
using strange.extensions.signal.impl;
using strange.extensions.command.impl;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.Social
{
	public class ShowInitialLoginPromptSignal : Signal<Action> 
	{
	}

	public class ShowInitialLoginPromptCommand : Command
	{
		[Inject]
		public Action OnPromptHandledAction { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreenWithContext Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/InitialLoginPrompt");
			Screen.Context = OnPromptHandledAction;
			Screen.ScreenConfig = new ScreenConfig
			{
				UseFade = false,
				HudConfig = TopHudConfig.HiddenConfig,
				Presence = HeroesPresenceKey.Busy
			};
			Screen.Name = "InitialLoginPrompt";
			Screen.EnableTouchScript = false;
			ScreenLoader.OverlayScreenBlocking(Screen);
		}
	}
}
