/*
 * Command that adds the turn structure to the game's injector. It grabs the current node config
 * and passes its DisableSurprisePhase flag, so the structure that gets added can change from node
 * to node.
 */
using strange.extensions.injector.api;

using BravoNor.Application;
using BravoNor.Core.Application;
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class AddTurnStructureCommand: TimedCommand
    {
        public AddTurnStructureCommand()
        {
        }

        [Inject]
        public CurrentNodeConfigGrabber Graboid
        {
            private get;
            set;
        }

        [Inject]
        public IInjectionBinder Binder
        {
            private get;
            set;
        }

        protected override void OnExecute()
        {
            NodeConfig config = Graboid.GrabCurrentConfig();
            GameBinder.AddTurnStructure(Binder.injector, config.DisableSurprisePhase);
        }
    }
}
