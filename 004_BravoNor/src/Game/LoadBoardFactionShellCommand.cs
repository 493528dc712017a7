/*
 * Additively loads the plants or zombies shell scene, chosen by the local player's faction.
 */
namespace BravoNor.Game
{
	public class LoadBoardFactionShellCommand : LoadSceneCommand
	{
		[Inject]
		public BoardFactionShellNameDecider NameDecider { private get; set;}


		protected override string GetSceneName()
		{
			return NameDecider.GetBoardFactionShellName ();
		}
	}
}
