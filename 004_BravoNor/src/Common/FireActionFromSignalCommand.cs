/*
 * Command whose Execute invokes the injected System.Action, so the supplied action runs whenever
 * the command is executed.
 */
using BravoNor.Application;
using strange.extensions.injector.api;
using System;

namespace BravoNor.Common
{
    public class FireActionFromSignalCommand : HeroesCommand
    {
        [Inject]
        public Action Action { private get; set; }

        public FireActionFromSignalCommand()
        {
        }

        public override void Execute()
        {
            Action();
        }
    }
}
