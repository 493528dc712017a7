/*
 * Prefixes a board asset name with the fixed board scenes folder path.
 */
namespace BravoNor.Game
{
	public class BoardAssetBundlePathCreator
	{
		public string GetFullAssetPath(string boardAsset)
		{
			string fullPath = "Assets/Scenes/Boards/" + boardAsset;
			return fullPath;
		}
	}
}
