/*
 * Declares the signal and the command that set the shared game config's in-progress flag to true.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
    public class SetGameToInProgressSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class SetGameToInProgressCommand : HeroesCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        public override void Execute()
        {
            GameConfig.IsGameInProgress = true;
        }
    }
}
