/*
 * Opens the card colour description overlay. The command fills in an injected loadable screen with
 * the colour, prefab path, name and fade config, then overlays it asynchronously. The screen
 * subclass pushes the colour into the view once the prefab is created.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine.Components;

namespace BravoNor.HeroSelect
{
    public class CardColorDescriptionLoadableScreen : PrefabListLoadableScreen
    {
        public CardColor CardColor;

        protected override void PrefabInstantiated(string prefabPath, UnityEngine.GameObject instantiatedObject)
        {
            // Only a prefab that carries CardColorDescriptionScreenView receives the colour. Other
            // prefabs are skipped.
            var mysteryChest = instantiatedObject.GetComponent<CardColorDescriptionScreenView>();
            if (mysteryChest != null) {

                mysteryChest.SetCardColor(this.CardColor);
            }
        }
    }

    public class ShowCardColorDescriptionCommand : HeroesCommand
    {
        [Inject]
        public CardColor CardColor { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public CardColorDescriptionLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            // The colour is stored before loading starts, so it is available when
            // PrefabInstantiated runs.
            Screen.CardColor = CardColor;

            Screen.PrefabPaths.Add("Prefabs/UI/CardColorDescriptionScreen");
            // CardColorDescriptionScreenViewMediator closes the screen by this name.
            Screen.Name = "CardColorDescriptionScreen";
            Screen.ScreenConfig = new ScreenConfig {
				UseFade = true
            };
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
