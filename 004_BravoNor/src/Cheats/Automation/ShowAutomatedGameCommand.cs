/*
 * Opens the automated-game player screen. It gives the injected screen a single prefab path and a
 * name, then hands it to ScreenLoader.ReplaceScreenAndMaintainAsync.
 */
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.command.impl;

namespace BravoNor.Cheats.Automation
{
    public class ShowAutomatedGameCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/Cheats/AutomatedGamePlayer");
            Screen.Name = "AutomatedGamePlayer";

            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }
    }
}
