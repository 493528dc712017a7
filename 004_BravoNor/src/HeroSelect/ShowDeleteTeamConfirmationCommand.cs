/*
 * Overlays the delete confirmation prefab on the current screen. The prefab path and screen name
 * are set on an injected PrefabListLoadableScreen.
 */
using BravoNor.Application;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class ShowDeleteTeamConfirmationCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/OldDeckBuilderSelector/DeleteConfirmScreen");
            // DeleteTeamConfirmScreenViewMediator pops the screen by this name.
            Screen.Name = "DeleteConfirmScreen";

            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
