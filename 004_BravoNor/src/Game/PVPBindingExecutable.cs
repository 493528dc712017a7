/*
 * Attaches a PvP setup chain to the given command binding: game state, turn structure, player
 * behaviours, game events and default AI configuration, in that order.
 */
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using strange.extensions.command.api;
using BravoNor.PVP;

namespace BravoNor.Game
{
	public class PVPBindingExecutable : IExecutable
	{
		private readonly ICommandBinding Binding;
		public PVPBindingExecutable(ICommandBinding binding)
		{
			Binding = binding;

		}

		public void Execute()
		{

			Binding
				.To<PvpInitializeGameStateCommand>()
				.To<AddTurnStructureCommand>()
				.To<SetupPvpPlayerBehaviorsCommand>()
				.To<InitializeGameEventsCommand>()
				.To<LoadDefaultAiConfigurationCommand>();
		}
	}
}
