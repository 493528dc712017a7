/*
 * Clears PvE progress for the single node named by the injected node's progression id and node
 * index.
 */
using BravoNor.Progression;
using BravoNor.Application;

namespace BravoNor.Game
{
	public class ClearProgressionNodeProgressCommand : HeroesCommand
	{
		[Inject]
		public PvEProgressTracker PvEProgressTracker { private get; set; }

        [Inject]
        public ProgressionNode ProgressionNode { private get; set; }

        public override void Execute()
        {
            PvEProgressTracker.ClearProgressForProgressionNode(ProgressionNode.ProgressionId, ProgressionNode.NodeIndex);
        }
	}
}
