/*
 * Finalizes the deck by dispatching its signal, then dispatches whichever signal the game-type
 * decider picks, in that order.
 */
using BravoNor.HeroSelect;

namespace BravoNor.ProgressionScreen
{
    public class LoadScreenForNodeCommand : Application.HeroesCommand
    {
        [Inject]
        public GameTypeSignalDecider SignalDecider { private get; set; }

        [Inject]
        public FinalizeDeckSignal FinalizeDeckSignal { private get; set; }

        public override void Execute()
        {
            FinalizeDeckSignal.Dispatch();
            SignalDecider.Decide().Dispatch();
        }
    }
}
