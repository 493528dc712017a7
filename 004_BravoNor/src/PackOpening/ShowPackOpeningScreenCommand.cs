/*
 * Handles ShowPackOpeningScreenSignal by opening the pack-opening screen. Execute first stamps the
 * current UTC time as the last time new cards were received and persists it. It then fills the
 * injected overlay screen with its prefab path, name, screen settings and the signal's
 * PackOpeningScreenConfig. Finally it asks ScreenLoader to replace the current screen, keeping the
 * previous one when the config says to show as an overlay.
 */
using System;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.LocalDataStore;
using BravoNor.Social;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// Its PackOpeningScreenConfig payload is what Strange injects into the command's Config
    /// property.
    /// </summary>
    public class ShowPackOpeningScreenSignal : Signal<PackOpeningScreenConfig>
    {
    }

    public class ShowPackOpeningScreenCommand : HeroesCommand
    {
        [Inject] public PackOpeningScreenConfig Config { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public PackOpeningOverlayLoadableScreen Screen { private get; set; }
        [Inject] public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            UpdateLastReceivedNewCardsDate();
            SetupScreen();
            ShowScreen();
        }

        private void SetupScreen()
        {
            // Add appends to whatever list the injected screen already holds.
            Screen.PrefabPaths.Add("Prefabs/UI/PackOpeningOverlayScreen");
            Screen.Name = "PackOpeningScreen";
            // An overlay skips the fade, and the top HUD is hidden in both modes.
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = TopHudConfig.HiddenConfig,
                UseFade = !Config.ShowAsOverlay,
                Presence = HeroesPresenceKey.OpeningPacks
            };
            // This must be set before ShowScreen, because PrefabInstantiated hands this Config to
            // the view.
            Screen.Config = Config;
        }

        private void UpdateLastReceivedNewCardsDate()
        {
            // The timestamp is saved at once, before the screen loads, so it is kept even if
            // loading never completes.
            LocalDataProvider.GetLocalData().LastReceivedNewCards = DateTime.UtcNow;
            LocalDataProvider.PersistLocalData();
        }

        private void ShowScreen()
        {
            // ShowAsOverlay chooses the maintaining replace, which matches the no-fade setting
            // above; otherwise a plain replace is used.
            if (Config.ShowAsOverlay)
            {
                ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
            }
            else
            {
                ScreenLoader.ReplaceScreenAsync(Screen);
            }
        }
    }
}
