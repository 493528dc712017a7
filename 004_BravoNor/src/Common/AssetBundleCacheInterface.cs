using System;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The engine's cache of downloaded asset bundles, by uri and version.
	/// </summary>
	public interface AssetBundleCacheInterface
	{
		bool IsCachingEnabled { get; }

		TimeSpan ExpirationDelay { get; }

		long MaximumAvailableDiskSpaceBytes { get; }

		bool IsCachingReady { get; }

		long CurrentCacheBytesFree { get; }

		long CurrentUsedCacheBytes { get; }

		bool ClearCache();

		bool IsVersionCached(string assetBundleUri, Hash128 versionHash);

		bool IsVersionCached(string assetBundleUri, int version);

		bool MarkAsUsed(string assetBundleUri, Hash128 versionHash);
	}
}
