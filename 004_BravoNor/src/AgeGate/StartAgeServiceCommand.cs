using strange.extensions.command.impl;
using BravoNor.Application;

namespace BravoNor.AgeGate
{
    public class StartAgeServiceCommand : TimedCommand
    {
        [Inject]
        public AgeValidationService AgeValidationService { private get; set; }

        /// <summary>
        /// Starts the service, running the migration and first compliance check.
        /// </summary>
        override protected void OnExecute()
        {
            AgeValidationService.Start();
        }
    }
}
