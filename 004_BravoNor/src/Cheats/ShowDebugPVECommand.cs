using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Shows the debug progression map, whose buttons start a solo game at any node of the
    /// progression the current config node belongs to.
    /// </summary>
    public class ShowDebugPVECommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/Cheats/DebugProgressionMap");
            Screen.Name = "DebugProgressionMap";

            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }
    }
}
