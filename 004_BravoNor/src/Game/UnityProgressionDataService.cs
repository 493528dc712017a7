/*
 * Loads progression configs by id and caches them in memory. A cache miss loads the asset at the
 * progression path plus the id and converts it to a config. A null load throws
 * MissingProgressionDataException and nothing is cached, so a later call tries the load again.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;

namespace BravoNor.Game
{
	public class MissingProgressionDataException : System.Exception
	{
		public MissingProgressionDataException(string progressionId) : base("No progression with id: " + progressionId)
		{
		}
	}

	public class UnityProgressionDataService : ProgressionDataService
	{
		public const string PROGRESSION_PATH = "Progression/";
		private readonly Dictionary<string, ProgressionConfig> LoadedProgressionConfigs = new Dictionary<string, ProgressionConfig>();

		[Inject(AppContext.AppRootBindingNames.ResourceLoader)]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		public ProgressionConfig GetProgressionConfig(string progressionId)
		{
			if (LoadedProgressionConfigs.ContainsKey(progressionId))
			{
				return LoadedProgressionConfigs[progressionId];
			}
			var progressionPath = PROGRESSION_PATH + progressionId;
			var progressionConfigConverter = ResourceInstantiator.LoadResource<ProgressionAsset, ProgressionDataConverter>(progressionPath);
			if (progressionConfigConverter == null)
			{
				throw new MissingProgressionDataException(progressionId);
			}
			// The assignment also returns the stored config, so the first call and later cached
			// calls give the same object.
			return LoadedProgressionConfigs[progressionId] = progressionConfigConverter.ToConfig();
		}
	}
}
