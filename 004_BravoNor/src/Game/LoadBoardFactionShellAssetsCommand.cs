/*
 * Loads the bundle for the faction shell, plants or zombies by the local player's choice, through
 * the boards folder path.
 */
namespace BravoNor.Game
{
	public class LoadBoardFactionShellAssetsCommand : LoadAssetBundleCommand
	{
		[Inject]
		public BoardFactionShellNameDecider NameDecider { private get; set; }

		[Inject]
		public BoardAssetBundlePathCreator AssetBundlePathCreator { private get; set; }


		protected override string GetAssetPath()
		{
			string boardFactionShellName = NameDecider.GetBoardFactionShellName ();
			return AssetBundlePathCreator.GetFullAssetPath (boardFactionShellName);
		}
	}
}
