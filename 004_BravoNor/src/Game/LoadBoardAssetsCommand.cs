/*
 * Supplies the bundle command with the decided board's name, turned into a full path under the
 * boards scene folder.
 */
namespace BravoNor.Game
{
	public class LoadBoardAssetsCommand : LoadAssetBundleCommand
	{
		[Inject]
		public BoardNameDecider BoardNameDecider { private get; set;}

		[Inject]
		public BoardAssetBundlePathCreator AssetBundlePathCreator { private get; set; }


		protected override string GetAssetPath()
		{
			string boardToLoadName = BoardNameDecider.Decide ();
			return AssetBundlePathCreator.GetFullAssetPath (boardToLoadName);
		}
	}


}
