/*
 * Timed command whose OnExecute override performs no work.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
	public class EditorSetBootstrapAssetPathsManifestCommand : TimedCommand
	{
		protected override void OnExecute()
		{
		}
	}
}
