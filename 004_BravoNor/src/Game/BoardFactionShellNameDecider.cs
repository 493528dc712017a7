/*
 * Picks the plants or zombies shell name from whether the local player chose plants.
 */
using BravoNor.Core;

namespace BravoNor.Game
{
	public class BoardFactionShellNameDecider
	{
		[Inject]
		public GameConfig GameConfig { private get; set; }


		public string GetBoardFactionShellName()
		{
			return GameConfig.LocalPlayerChosePlants () ? "PlantsShell" : "ZombiesShell";
		}
	}
}
