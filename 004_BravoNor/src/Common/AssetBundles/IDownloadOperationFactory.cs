/*
 * Declares creating a cached download operation from a URL and a Hash128 version.
 */
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
    public interface IDownloadOperationFactory
    {
        IDownloadOperation CreateCachedDownloadOperation(string url, Hash128 versionHash);
    }
}
