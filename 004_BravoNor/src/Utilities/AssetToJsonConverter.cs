/*
 * Converts assets to JSON, either as a batch of GUIDs or one asset at a time; both calls return a
 * success flag.
 */
using BravoNor.Common;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
	public interface AssetToJsonConverter
	{
		bool AssetBatchToJson(IEnumerable<string> guids, string sourceFolder, string outputFolder);
		bool AssetToJson(JsonEnabledAssetProcessor asset, string path, string sourceFolder, string outputFolder);
	}
}
