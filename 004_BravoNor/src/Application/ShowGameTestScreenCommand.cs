/*
 * Last command of the test start sequence. It first switches the injected MatchType to a test
 * match, then dispatches ShowGameSignal, so listeners see the test setting.
 */
using BravoNor.Game;

namespace BravoNor.Application
{
    public class ShowGameTestScreenCommand : HeroesCommand
    {
        [Inject]
        public ShowGameSignal ShowGameSignal { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        public ShowGameTestScreenCommand()
          : base()
        {
        }

        public override void Execute()
        {
            MatchType.SetToTestMatch();
            ShowGameSignal.Dispatch();
        }
    }
}
