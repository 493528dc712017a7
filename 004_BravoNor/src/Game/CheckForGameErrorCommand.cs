/*
 * When the game model is in the error state, passes its stored error to the notifier as fatal and
 * calls Fail. In any other state the command returns without effect.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class CheckForGameErrorCommand : HeroesCommand
    {
        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public GameErrorNotifier ErrorNotifier { private get; set; }

        public override void Execute()
        {
            if(GameModel.GameState == GameState.Error)
            {
                ErrorNotifier.NotifyOfFatalError(GameModel.GameError);
                Fail();
            }
        }
    }
}
