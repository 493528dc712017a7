/*
 * Declares the game-removed signal and a command that sets the game config's in-progress flag to
 * false.
 */
using BravoNor.Application;

namespace BravoNor.Game
{
    public class GameRemovedSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class SetGameToNotInProgressCommand : HeroesCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        public override void Execute()
        {
            GameConfig.IsGameInProgress = false;
        }
    }
}
