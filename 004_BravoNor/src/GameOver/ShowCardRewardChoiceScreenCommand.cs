/*
 * Fills the injected card-choice screen with the injected card ids, its name, its prefab path and
 * a fade config, then asks ScreenLoader to replace the current screen asynchronously. The prefab
 * path is appended to PrefabPaths rather than assigned.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.GameOver
{
    public class ShowCardRewardChoiceScreenCommand : HeroesCommand
    {
        [Inject] public List<int> CardIds { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public CardRewardChoiceLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.CardIds = CardIds;
            Screen.Name = "CardRewardChoiceScreen";
            Screen.PrefabPaths.Add("Prefabs/UI/CardRewardChoiceScreen");
            Screen.ScreenConfig = new ScreenConfig {UseFade = true};
            ScreenLoader.ReplaceScreenAsync(Screen);
        }
    }
}
