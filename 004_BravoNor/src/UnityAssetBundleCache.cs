/*
 * Adapts Unity's global Caching API to the asset bundle cache interface. Every lookup escapes the
 * bundle URI with AssetBundleHelper.EscapeUrl, so the same cache key is used each time.
 */
using System;
using BravoNor.Common;
using UnityEngine;

public class UnityAssetBundleCache : AssetBundleCacheInterface
{
    public bool IsCachingEnabled { get { return Caching.enabled; } }
    /// <summary>
    /// Caching.expirationDelay is a count of seconds and is converted to a TimeSpan here.
    /// </summary>
    public TimeSpan ExpirationDelay { get { return TimeSpan.FromSeconds(Caching.expirationDelay); } }
    public long MaximumAvailableDiskSpaceBytes { get { return Caching.maximumAvailableDiskSpace; } }
    public bool IsCachingReady { get { return Caching.ready; } }
    public long CurrentCacheBytesFree { get { return Caching.spaceFree; } }
    public long CurrentUsedCacheBytes { get { return Caching.spaceOccupied; } }

    public bool ClearCache()
    {
        return Caching.CleanCache();
    }

    public bool IsVersionCached(string assetBundleUri, Hash128 versionHash)
    {
        // Lookups throw until Caching.ready is true, so callers should check IsCachingReady first.
        if (!IsCachingReady)
        {
            throw new Exception("Calling IsVersionCached before caching is ready!");
        }
        
        return Caching.IsVersionCached(AssetBundleHelper.EscapeUrl(assetBundleUri), versionHash);
    }

    public bool IsVersionCached(string assetBundleUri, int version)
    {
        if (!IsCachingReady)
        {
            throw new Exception("Calling IsVersionCached before caching is ready!");
        }
        
        return Caching.IsVersionCached(AssetBundleHelper.EscapeUrl(assetBundleUri), version);
    }

    /// <summary>
    /// Unlike the lookups, this method does not check readiness first.
    /// </summary>
    public bool MarkAsUsed(string assetBundleUri, Hash128 versionHash)
    {
        return Caching.MarkAsUsed(AssetBundleHelper.EscapeUrl(assetBundleUri), versionHash);
    }
}
