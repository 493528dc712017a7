/*
 * Command whose execution simply asks HistoryProcessor to process the history; it holds no state
 * of its own.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class ProcessHistoryCommand : HeroesCommand
    {
        [Inject]
        public HistoryProcessor HistoryProcessor { private get; set; }

        public override void Execute()
        {
            HistoryProcessor.ProcessHistory();
        }
    }
}
