/*
 * Timed command whose execution consists only of calling Init on the injected ProgressionUtility.
 */
using BravoNor.Application;
using BravoNor.Progression;

namespace BravoNor.Utilities
{
    // ReSharper disable once InconsistentNaming
    public class LoadProgressionDataCommand : TimedCommand
    {
        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }
        
        protected override void OnExecute()
        {
            ProgressionUtility.Init();
        }
    }
}
