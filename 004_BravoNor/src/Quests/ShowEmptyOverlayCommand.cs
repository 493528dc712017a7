/*
 * Replaces the current screen with the EmptyOverlay prefab, using a fade. It is the first command
 * bound to DoGameOverQuestFlowSignal in QuestsBinder.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Quests
{
    public class ShowEmptyOverlayCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = "EmptyOverlay";
            Screen.ScreenConfig = new ScreenConfig {UseFade = true};
            Screen.PrefabPaths.Add("Prefabs/UI/EmptyOverlay");
            ScreenLoader.ReplaceScreenAsync(Screen);
        }
    }
}
