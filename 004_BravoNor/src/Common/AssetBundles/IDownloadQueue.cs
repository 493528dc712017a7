/*
 * Declares a queue that takes IDownloadOperation instances and starts them through StartDownloads.
 * It exposes Update, success and failure counts, and a Finished event.
 */
using System;

namespace BravoNor.Common.AssetBundles
{
    public interface IDownloadQueue
    {
        event EventHandler<DownloadsFinishedEventArgs> Finished;

        void AddDownloadOperation(IDownloadOperation downloadOperation);

        bool IsStarted { get; }
        bool IsFinished { get; }
        int SuccessfulDownloadsCount { get; }
        int FailedDownloadsCount { get; }

        void StartDownloads();
        void Update();
        /// <summary>
        /// Takes a URI string, the same form as IDownloadOperation.Url.
        /// </summary>
        bool ContainsActiveDownload(string uri);
    }
}
