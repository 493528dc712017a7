/*
 * Timed command that maps a path from a subclass to a bundle name, gets that bundle from the heap
 * with loading allowed, and loads all of its assets.
 */
using BravoNor.Application;
using BravoNor.Common;
using UnityEngine;


namespace BravoNor.Game
{
	public abstract class LoadAssetBundleCommand : TimedCommand
	{
		[Inject]
		public AssetPathProviderInterface PathProvider { private get; set; }

		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }


		protected override void OnExecute()
		{
			string assetPath = GetAssetPath ();
			string bundleName = PathProvider.AssetPathToBundleName (assetPath);

			AssetBundle bundle = AssetBundleHeap.GetBundle (
				bundleName, AssetBundleHeap.LoadingPermission.Allowed);
			
			// A null or destroyed bundle tests false and is skipped.
			if (bundle)
			{
				bundle.LoadAllAssets ();
			}
		}


		protected abstract string GetAssetPath ();
	}
}
