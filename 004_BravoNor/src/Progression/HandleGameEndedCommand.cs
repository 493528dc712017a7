/*
 * Marks the shared GameModel as ended and then dispatches GameEndedSignal, so listeners already
 * see GameState.GameEnded.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;

namespace BravoNor.Progression
{
    public class HandleGameEndedCommand : HeroesCommand
    {
        [Inject] public GameEndedSignal GameEndedSignal { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }

        public override void Execute()
        {
            GameModel.GameState = GameState.GameEnded;
            GameEndedSignal.Dispatch();
        }
    }
}
