/*
 * Fills the injected GameScreen with the prefab path and presence key from a subclass. It also
 * names the screen "Game" and sets a top HUD with chat and settings buttons. It then has the
 * screen listen for view readiness before returning it.
 */
using BravoNor.Common;
using BravoNor.Social;
using BravoNor.UI;
using UnityEngine;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public abstract class GameScreenBuilder
    {
        [Inject]
        public GameScreen Screen { private get; set; }

        public LoadableScreen BuildScreen()
        {
            var prefabPath = GetScreenPrefabPath();
            Screen.PrefabPaths.Add(prefabPath);
            Screen.Name = "Game";
            Screen.ScreenConfig = new ScreenConfig
            {
                HudConfig = new TopHudConfig
                {
                    ShowChatIcon = true,
                    ShowSettingsButton = true
                },
                Presence = GetPresenceKey()
            };

            // Attaches the ready listener before the screen is returned to the caller.
            Screen.StartWaitingForView();
            return Screen;
        }

        protected abstract string GetScreenPrefabPath();
        protected abstract HeroesPresenceKey GetPresenceKey();
    }
}
