/*
 * Defines the event payloads for asset bundle downloads. One carries a finished download with its
 * bundle and byte size, one a failure with its message and code, and one progress with the bytes
 * so far and the total. Each value is set once in the constructor and is read-only afterwards.
 */
namespace BravoNor.Common {
	using System;
	using UnityEngine;

	#region AssetBundleDownloadCompleteEventArgs
	/// AssetBundleDownloadCompleteEventArgs
	public class AssetBundleDownloadCompleteEventArgs : EventArgs {
		public AssetBundleDownloadCompleteEventArgs(string uri, long downloadSizeBytes, AssetBundle bundle) {
			Uri = uri;
			DownloadSizeBytes = downloadSizeBytes;
			AssetBundle = bundle;
		}

		public string Uri { get; private set; }
		public AssetBundle AssetBundle { get; private set; }
		public long DownloadSizeBytes { get; private set; }
	}
	#endregion

	#region AssetBundleDownloadErrorEventArgs
	/// AssetBundleDownloadErrorEventArgs
	public class AssetBundleDownloadErrorEventArgs : EventArgs {
		/// <summary>
		/// ErrorCode is 0 when the caller passes only a URI and a message.
		/// </summary>
		public AssetBundleDownloadErrorEventArgs(string uri, string errorMessage, int errorCode = 0) {
			Uri = uri;
			ErrorMessage = errorMessage;
			ErrorCode = errorCode;
		}

		public string Uri { get; private set; }
		public string ErrorMessage { get; private set; }
		public int ErrorCode { get; private set; }

		/// <summary>
		/// The match is case-sensitive and finds the phrase anywhere in the message; ErrorMessage
		/// must not be null, or Contains throws.
		/// </summary>
		public AssetBundleErrorType GetErrorTypeFromMessage() {
			// A failed decompression is treated as a disk error, anything else as a network error
			if (ErrorMessage.Contains("Failed to decompress")) {
				return AssetBundleErrorType.DiskError;
			}
			return AssetBundleErrorType.NetworkError;
		}
	}
	#endregion

	#region AssetBundleDownloadProgressEventArgs
	/// AssetBundleDownloadProgressEventArgs
	public class AssetBundleDownloadProgressEventArgs : EventArgs {
		public AssetBundleDownloadProgressEventArgs(string uri, long bytesDownloaded, long totalSizeBytes) {
			Uri = uri;
			BytesDownloaded = bytesDownloaded;
			TotalSizeBytes = totalSizeBytes;
		}

		public string Uri { get; private set; }
		public long BytesDownloaded { get; private set; }
		public long TotalSizeBytes { get; private set; }
	}
	#endregion
}
