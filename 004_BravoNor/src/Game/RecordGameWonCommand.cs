/*
 * Records a win for the configured progression node by progression id and node index, then saves
 * the PvE progress tracker; Execute only delegates to RecordProgress.
 */
using BravoNor.Application;
using BravoNor.Progression;

namespace BravoNor.Game
{
	public class RecordGameWonCommand : HeroesCommand
	{
		[Inject] public PvEProgressTracker PvEProgressTracker { private get; set; }
		[Inject] public GameConfig GameConfig { private get; set; }

		public override void Execute()
		{
			RecordProgress();
		}

		private void RecordProgress()
		{
            PvEProgressTracker.RecordWin(GameConfig.ProgressionNode.ProgressionId, GameConfig.ProgressionNode.NodeIndex);
			PvEProgressTracker.Save();
		}
	}
}
