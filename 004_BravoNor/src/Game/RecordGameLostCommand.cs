/*
 * Records a loss for the configured progression node, identified by its progression id and node
 * index, then saves the PvE progress tracker.
 */
using BravoNor.Application;
using BravoNor.Progression;

namespace BravoNor.Game
{
    public class RecordGameLostCommand : HeroesCommand
    {
        [Inject] public PvEProgressTracker PvEProgressTracker { private get; set; }
		[Inject] public GameConfig GameConfig { private get; set; }

		public override void Execute()
        {
            PvEProgressTracker.RecordLoss(GameConfig.ProgressionNode.ProgressionId, GameConfig.ProgressionNode.NodeIndex);
            PvEProgressTracker.Save();
        }
    }
}
