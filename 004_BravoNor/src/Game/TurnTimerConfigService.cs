/*
 * Loads the turn timer config from the turn timer data folder.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game
{
	public class TurnTimerConfigService : JsonDataService<TurnTimerConfig>
	{
		public virtual TurnTimerConfig GetConfig()
		{
			return GetData("TurnTimerConfig");
		}

		protected override string GetRelativePath()
		{
			return "DataAssets/TurnTimers/";
		}
	}
}
