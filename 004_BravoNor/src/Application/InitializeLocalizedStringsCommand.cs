/*
 * Timed command that asks LocalizationMapper to reload its strings when it executes.
 */
using BravoNor.Utilities;

namespace BravoNor.Application {
    public class InitializeLocalizedStringsCommand : TimedCommand
    {
        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        protected override void OnExecute()
        {
            LocalizationMapper.Reload();
        }
    }
}
