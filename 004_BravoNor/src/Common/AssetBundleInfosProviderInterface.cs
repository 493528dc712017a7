using System.Collections.Generic;

namespace BravoNor.Common
{
	/// <summary>
	/// The asset bundles to fetch, each with its name and version.
	/// </summary>
	public interface AssetBundleInfosProviderInterface
	{
		IEnumerable<AssetBundleInfo> GetAssetBundleInfos();
	}
}
