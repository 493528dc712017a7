/*
 * Describes a single download with a URL and a Unity Hash128 version. Callers subscribe to its
 * five EventHandler events, call Start, and then read the status, error, timing and size
 * properties.
 */
using System;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
    public interface IDownloadOperation
    {
        event EventHandler<DownloadStartedEventArgs> DownloadStarted;
        event EventHandler<AssetBundleDownloadProgressEventArgs> DownloadProgress;
        event EventHandler<AssetBundleDownloadCompleteEventArgs> DownloadComplete;
        event EventHandler<AssetBundleDownloadErrorEventArgs> DownloadError;
        event EventHandler<CachingCompleteEventArgs> DownloadCached;

        string Url { get; }
        bool IsStarted { get; }
        bool IsError { get; }
        string ErrorMessage { get; }
        bool IsDone { get; }
        /// <summary>
        /// Hash128 is the same type as the versionHash passed to
        /// IDownloadOperationFactory.CreateCachedDownloadOperation.
        /// </summary>
        Hash128 Version { get; }
        DateTime StartTime { get; }
        DateTime EndTime { get; }
        long DownloadSizeBytes { get; }

        void Start();
    }
}
