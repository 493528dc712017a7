/*
 * Opens the PvP mode-select screen. It first loads the stored mode and faction into memory and
 * selects the default deck for that faction. It then sets the injected screen's prefab path, name,
 * visible top HUD and presence key, and hands the screen to the loader to replace the current one.
 */
using UnityEngine;
using BravoNor.Application;
using BravoNor.Decks;
using BravoNor.Multiplayer.Networking;
using BravoNor.Social;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.PVP {
	public class ShowPvpCommand : HeroesCommand
	{
		public const string MODE_SELECT_PREFAB_PATH = "Prefabs/UI/PvpModeSelectScreen";

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PvpModeSelectScreen ModeSelectScreen { private get; set; }

        [Inject]
        public PvpSelectionPersister PvpSelectionPersister { private get; set; }

		[Inject]
		public SelectedDeckPersister SelectedDeckPersister { private get; set; }

		public override void Execute()
		{
			// Selections are set before the screen loads, so the screen's setup reads the restored
			// mode and faction.
			SetSelections();
			ShowModeSelectScreen();
		}

		void SetSelections()
		{
			PvpSelectionPersister.LoadSelections();
			// GetFaction is called after LoadSelections, so the default deck matches the stored
			// faction rather than whatever was in memory before.
			SelectedDeckPersister.SelectDefaultDeck(PvpSelectionPersister.GetFaction());
		}

		void ShowModeSelectScreen()
		{
			ModeSelectScreen.PrefabPaths.Add(MODE_SELECT_PREFAB_PATH);
			ModeSelectScreen.Name = "PvpModeSelect";
			ModeSelectScreen.ScreenConfig = new ScreenConfig
			{
				HudConfig = TopHudConfig.VisibleConfig,
				Presence = HeroesPresenceKey.PvpSelectScreen
			};
			ScreenLoader.ReplaceScreenAndMaintainAsync(ModeSelectScreen);
		}
	}
}
