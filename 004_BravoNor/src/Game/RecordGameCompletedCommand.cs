/*
 * Adds one to the user's completed-games tag for the faction played, then saves the user service.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Game
{
	public class RecordGameCompletedCommand : HeroesCommand
	{
		[Inject]
		public GameConfig GameConfig { private get; set; }
	    [Inject] public UserService UserService { private get; set; }

	    public override void Execute()
		{
			RecordGameCompleted();
		}

		private void RecordGameCompleted()
		{
			// Only the Plants faction selects the plants tag; any other faction value counts
			// toward the zombies tag.
			var userTag = (GameConfig.PlayerSelectionData.Faction == Engine.FactionType.Plants) ? UserTag.PvEGamesCompletedAsPlants : UserTag.PvEGamesCompletedAsZombies;
			UserService.Tag(userTag, 1);
			UserService.Save();
		}
    }
}
