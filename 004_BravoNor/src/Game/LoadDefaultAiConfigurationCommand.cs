/*
 * Loads the default AI configuration asset and the game-state scoring asset from fixed resource
 * paths, and assigns them to the zombie faction's AI configuration and to the injected scoring
 * values.
 */
using BravoNor.Application;
using BravoNor.Core;
using BravoNor.Core.AI;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class LoadDefaultAiConfigurationCommand : TimedCommand
	{
		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public AiConfigurationFactory AiConfigurationFactory { private get; set; }

		[Inject]
		public AiGameStateScoringValues AiGameStateScoringValues { private get; set; }

		public const string AI_CONFIG_PATH = "AI/DefaultAiConfig";
		public const string AI_GAME_STATE_VALUES_PATH = "AI/DefaultAiGameStateScoringValues";


		protected override void OnExecute()
		{
			// The zombie faction's configuration must be the asset-backed type, or the cast below
			// throws.
			AiConfigurationAsset config = ResourceInstantiator.LoadResource<AiConfigurationAsset>(AI_CONFIG_PATH);
			((AiConfigurationFromAsset)(AiConfigurationFactory.GetAiConfigurationForFaction(FactionType.Zombies))).AiConfigurationAsset = config;

			// Likewise, the injected scoring values must be the asset-backed type for this
			// assignment.
			AiGameStateScoringValuesAsset gameStateScoringValues = ResourceInstantiator.LoadResource<AiGameStateScoringValuesAsset>(AI_GAME_STATE_VALUES_PATH);
			((AiGameStateScoringValuesFromAsset)AiGameStateScoringValues).AiGameStateScoringValuesAsset = gameStateScoringValues;
		}
	}
}
