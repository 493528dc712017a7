/*
 * Two timed commands register resource interpreters with the main ResourceLoader: one serves asset
 * bundles and one wraps UnityResourceLoader. Each registers only when the injected ResourceLoader
 * is an IdInterpreterLoader; otherwise it logs an error and does nothing.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
	public class AddAssetBundleInterpreterCommand : TimedCommand
	{
		[Inject]
		public AssetBundleManager AssetBundleManager { private get; set; }

		[Inject]
		public AssetPathProviderInterface PathProvider { private get; set; }

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public ChannelLogger Log { private get; set; }

		protected override void OnExecute()
		{
			var idInterpreterLoader = ResourceLoader as IdInterpreterLoader;
			if (idInterpreterLoader == null)
			{
				Log.LogError("ASSET_TASK", "ResourceLoader is not an interpretation loader.");
				return;
			}

			// The path provider needs its manifest set before lookups can succeed; until then
			// IsAssetBundled returns false and the interpreter loads nothing.
			var interpreter = new AssetBundleInterpreter(AssetBundleManager, PathProvider);
			idInterpreterLoader.AddNewLowestPriorityInterpreter(interpreter);
		}
	}

	public class AddUnityResourceLoaderInterpreterCommand : TimedCommand
	{
		[Inject]
		public UnityResourceLoader UnityResourceLoader { private get; set; }

		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject]
		public ChannelLogger Log { private get; set; }

		protected override void OnExecute()
		{
			var idInterpreterLoader = ResourceLoader as IdInterpreterLoader;
			if (idInterpreterLoader == null)
			{
				Log.LogError("ASSET_TASK", "Main ResourceLoader is not an interpretation loader.");
				return;
			}

			var resLoaderInterpreter = new ResourceLoaderInterpreter(UnityResourceLoader);
			// Both commands add through AddNewLowestPriorityInterpreter, so whichever of them runs
			// later is added after the other.
			idInterpreterLoader.AddNewLowestPriorityInterpreter(resLoaderInterpreter);
		}
	}
}
