/*
 * Returns to the previous level by dropping the current level id and additively loading the one
 * now on top. The stack needs at least two entries for this to work.
 */
using BravoNor.Application;
using BravoNor.UI;

namespace BravoNor
{
    public class ShowPreviousLevelCommand : HeroesCommand
	{
		[Inject]
		public LevelStack LevelStack    { private get; set; }
		
		[Inject]
		public LevelLoader LevelLoader { private get; set; }

        //------------------
        public override void Execute()
		{
			LevelStack.LevelIdStack.Pop();
			// Peek leaves the previous level on the stack as the new current level.
			LevelLoader.LoadLevelAdditiveAsync(LevelStack.LevelIdStack.Peek() );
		}
	}
}
