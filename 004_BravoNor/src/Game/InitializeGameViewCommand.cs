/*
 * Instantiates the game UI prefab from GAME_UI_PREFAB_PATH as a child of the context view. The
 * returned GameView is not kept by the command.
 */
using BravoNor.Application;
using UnityEngine;
using BravoNor.Common;
using strange.extensions.context.api;

namespace BravoNor.Game
{
    public class InitializeGameViewCommand : TimedCommand
    {
        public const string GAME_UI_PREFAB_PATH = "Prefabs/UI/Game/GameUI";

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ContextView { private get; set; }

        [Inject]
        public ResourceInstantiator ResInstantiator { private get; set; }

        protected override void OnExecute()
        {
            ResInstantiator.InstantiatePrefab<GameView>(GAME_UI_PREFAB_PATH, ContextView);
        }
    }
}
