/*
 * Static switches for how asset bundles are handled, read by the loading code; each property here
 * returns false, so every switch stays off.
 */
using UnityEngine;


public static class AssetBundlePrefs {
	public static bool SimulateBundles {
		get {
			return false;
		}
	}

	public static bool DoLocalBundleInstall {
		get {
			return false;
		}
	}

	public static bool DisableStreamingAudioCopy {
		get {
			return false;
		}
	}

	public static bool DisableAssetBundleDownload {
		get {
			return false;
		}
	}

	public static bool UseCustomAssetBundleDownloadServer {
		get {
			return false;
		}
	}
}
