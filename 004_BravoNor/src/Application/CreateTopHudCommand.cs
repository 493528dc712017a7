using BravoNor.UI;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Application
{
    /// <summary>
    /// Puts the top HUD (currency counters, quest and settings buttons) under the application
    /// root; it stays hidden until a screen applies its HUD config.
    /// </summary>
    public class CreateTopHudCommand : TimedCommand
    {
        public const string TOP_HUD_PREFAB_PATH = "Prefabs/UI/TopHUD";

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject RootView { private get; set; }

        protected override void OnExecute()
        {
            ResourceInstantiator.InstantiatePrefab<HudView>(TOP_HUD_PREFAB_PATH, RootView);
        }
    }
}
