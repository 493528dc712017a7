/*
 * Binds the default game setup commands onto the given command binding in a fixed order: turn
 * structure, dynamic difficulty, the Ftue audio events, game state, game events, and then the
 * default AI configuration.
 */
using BravoNor.Engine.Utilities;
using strange.extensions.command.api;

namespace BravoNor.Game {
    public class DefaultBindingExecutable : IExecutable {
        private readonly ICommandBinding Binding;

        public DefaultBindingExecutable(ICommandBinding binding) {
            Binding = binding;
        }

        public void Execute() {
            Binding
                .To<AddTurnStructureCommand>()
                .To<InitializeDynamicDifficultyCommand>()
                .To<SendAudioEventsForFtueCommand>()
                .To<InitializeGameStateCommand>()
                .To<InitializeGameEventsCommand>()
                .To<LoadDefaultAiConfigurationCommand>();
        }
    }
}
