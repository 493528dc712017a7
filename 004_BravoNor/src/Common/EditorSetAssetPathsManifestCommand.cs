/*
 * Defines a timed command whose OnExecute override does no work.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
	public class EditorSetAssetPathsManifestCommand : TimedCommand
	{
		[Inject] public AssetPathProviderInterface PathProvider { private get; set; }
		
		protected override void OnExecute()
		{
		}
	}
}
