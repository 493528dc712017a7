/*
 * Loads the asset bundle for the fixed BoardShell path under the boards folder.
 */
using UnityEngine;

namespace BravoNor.Game
{
	public class LoadBoardShellAssetsCommand : LoadAssetBundleCommand
	{
		[Inject]
		public BoardAssetBundlePathCreator AssetBundlePathCreator { private get; set; }


		protected override string GetAssetPath()
		{
			return AssetBundlePathCreator.GetFullAssetPath ("BoardShell");
		}
	}
}
