/*
 * Erases all stored PvE progress and only then saves, so the cleared state is what gets written.
 */
using BravoNor.Application;
using BravoNor.Progression;

namespace BravoNor.Game
{
	public class ClearPlayerProgressCommand : HeroesCommand
	{
		[Inject]
		public PvEProgressTracker PvEProgressTracker { private get; set; }

        public override void Execute()
        {
            PvEProgressTracker.ClearAllProgress();
            PvEProgressTracker.Save();
        }
	}
}
