/*
 * Timed command that starts GATS initialization and returns at once; WaitForGatsCommand does the
 * waiting.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
    public class InitializeGatsCommand : TimedCommand
    {
        [Inject]
        public GatsInitializer GatsInitializer { private get; set; }

        protected override void OnExecute()
        {
            GatsInitializer.InitializeGats();
        } 
    }
}
