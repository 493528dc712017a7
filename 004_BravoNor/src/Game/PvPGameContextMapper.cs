/*
 * Adds PvP behaviour on top of the shared game context mapping. Each override first calls the base
 * or a service binder, then adds its own pieces. These are three signal-to-command bindings for
 * ping and inactivity handling, an injectable inactivity threshold decider, the PvP services, and
 * a start-game sequence with PvP state machine setup before it and game-start recording after it.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.reflector.api;
using strange.framework.api;
using UnityEngine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.UI;
using BravoNor.Utilities;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.CopernicusEvents;
using BravoNor.PVP;


namespace BravoNor.Game
{
	public class PvPGameContextMapper : GameContextMapper
	{
		public PvPGameContextMapper(MVCSContext context): base(context)
		{
		}

	    protected override void MapCommandBindings(ICommandBinder commandBinder)
	    {
	        base.MapCommandBindings( commandBinder );
            commandBinder.Bind<RecordTurnCountForMetricsSignal>().To< InPvpGamePingCommand >();
            commandBinder.Bind< AppGainedFocusSignal >().To< PvPGameInactivityCommand >();
            commandBinder.Bind< EndGameDueToInactivitySignal >().To< EndInactiveGameCommand >();
	    }

	    protected override void MapInjectionBindings(IInjectionBinder injectionBinder)
	    {
	        base.MapInjectionBindings(injectionBinder);
	        // Bound to itself without ToSingleton, so each injection builds a new decider.
	        injectionBinder.Bind<InactiveTimeThresholdDecider>().To<InactiveTimeThresholdDecider>();
	    }

	    protected override void BindServices(IInjectionBinder injectionBinder)
	    {
	        PvPGameServiceBinder.AddBindings( injectionBinder );
	    }

        protected override void BindStartGameCommands( IBinding binding )
        {
            // Placed ahead of the base start commands in the binding, with the start recording
            // appended after them.
            binding.To< SetupPvpStateMachineCommand >();
            base.BindStartGameCommands( binding );
            binding.To< RecordGameStartForCopernicusCommand >();
        }
    }
}
