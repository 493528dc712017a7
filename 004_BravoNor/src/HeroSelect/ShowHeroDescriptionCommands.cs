/*
 * Opens the hero description overlay. The command stores the HeroConfig on an injected loadable
 * screen and overlays the prefab. When the prefab is created, the screen copies the config into
 * its HeroDescriptionScreenView.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Engine.Components;

namespace BravoNor.HeroSelect
{
    public class HeroDescriptionLoadableScreen : PrefabListLoadableScreen
    {
        public HeroConfig HeroParams;

        /// <summary>
        /// The config must be set here, before the mediator's OnRegister reads it.
        /// </summary>
        protected override void PrefabInstantiated(string prefabPath, UnityEngine.GameObject instantiatedObject)
        {
            var mysteryChest = instantiatedObject.GetComponent<HeroDescriptionScreenView>();
            if (mysteryChest != null) {

                mysteryChest.HeroConfig = this.HeroParams;
            }
        }
    }

    public class ShowHeroDescriptionCommand : HeroesCommand
    {
        [Inject]
        public HeroConfig HeroConfig { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public HeroDescriptionLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.HeroParams = HeroConfig;

            Screen.PrefabPaths.Add("Prefabs/UI/HeroDescriptionScreen");
            // No ScreenConfig is set here, unlike the colour description command.
            Screen.Name = "HeroDescriptionScreen";
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
