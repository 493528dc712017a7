/*
 * Builds the paths the app uses for persistent data, the store catalog, streaming and cached data
 * assets, localized string files, asset bundle folders and manifest cache folders. Init runs after
 * injection and sets the internal and external data paths. Each path first asks the current
 * Android activity through JNI and falls back to Unity's persistentDataPath when that call throws.
 * PersistentDataPath is then taken from the internal path. Locale paths read the injected
 * LanguageCodeCorrector on every call. GetInstance sets only the corrector and does not call Init,
 * so the three data paths stay null on such an instance until Init runs.
 */
using System;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.Engine;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Application
{
	public class FilePaths
	{
		/// <summary>
		/// This extension is appended after the lower-cased scene name when a board bundle path is
		/// built.
		/// </summary>
		public const string ASSET_BUNDLE_FILE_EXTENSION = ".ab";

		public const string STORE_CATALOG_FILE = "Catalog.json";
		public const string STORE_FOLDER = "store";

		/// <summary>
		/// Creates the instance directly instead of through injection, wrapping the given locale
		/// provider in a new corrector.
		/// </summary>
		public static FilePaths GetInstance(LocaleProvider localeProvider)
		{
			return new FilePaths
			{
				LanguageCodeCorrector = new LanguageCodeCorrector
				{
					LocaleProvider = localeProvider,
				},
			};
		}

		/// <summary>
		/// Supplies the language code segment of every Locale folder path.
		/// </summary>
		[Inject]
		public ILanguageCodeCorrector LanguageCodeCorrector { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		/// <summary>
		/// Stays null until Init runs; the store catalog and the perf log file are both placed
		/// under it.
		/// </summary>
		public virtual string PersistentDataPath { get; private set; }

		public virtual string InternalDataPath { get; private set; }

		/// <summary>
		/// Set by Init, but none of the path builders here read it.
		/// </summary>
		public virtual string ExternalDataPath { get; private set; }

		[PostConstruct]
		public void Init()
		{
			InternalDataPath = DetermineInternalDataPath();
			ExternalDataPath = DetermineExternalDataPath();

			// Persistent data lives in the internal files directory, or in Unity's
			// persistentDataPath when that lookup fails.
			PersistentDataPath = InternalDataPath;
		}

		private string GetStoredCatalogFolder()
		{
			return System.IO.Path.Combine(PersistentDataPath, STORE_FOLDER);
		}

		/// <summary>
		/// The result has the form "&lt;PersistentDataPath&gt;/store/Catalog.json", joined with the
		/// platform separator.
		/// </summary>
		public virtual string GetStoredCatalogPath()
		{
			return System.IO.Path.Combine(GetStoredCatalogFolder(), STORE_CATALOG_FILE);
		}

		/// <summary>
		/// Returns a relative resource-style path with no root and no extension, unlike the
		/// absolute paths built elsewhere.
		/// </summary>
		public virtual string GetPackDataPath()
		{
			return "DataAssets/Store/PackData";
		}

		public virtual string GetPackArtMapPath()
		{
			return "DataAssets/Store/PackArtMap";
		}

		public virtual string GetDataAssetManifestPath()
		{
			// The path is joined with a literal "/" rather than Path.Combine, so the separator is
			// the same on every platform.
			return string.Format("{0}/DataAssetList.json", UnityEngine.Application.streamingAssetsPath);
		}

		public virtual string GetDataAssetOriginPath(string relativePath)
		{
			string dataAssetPath = System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "DataAssets");
			return System.IO.Path.Combine(dataAssetPath, relativePath);
		}

		/// <summary>
		/// The caller must include the file extension, because it is copied into the path unchanged
		/// after the cache root.
		/// </summary>
		public virtual string GetDataAssetCachePath(string relativePathWithExtension)
		{
			return string.Format("{0}/{1}", UnityEngine.Application.temporaryCachePath, relativePathWithExtension);
		}

		/// <summary>
		/// With a corrected code of "xx", a basePath of "DataAssets" becomes
		/// "DataAssets/Locale/xx".
		/// </summary>
		private string GetLocalizedFolderPath(string basePath)
		{
			return basePath + "/Locale/" + LanguageCodeCorrector.GetCorrectedLanguageCode();
		}

		private string GetLocalizedStringFilePath(string basePath)
		{
			return GetLocalizedFolderPath(basePath) + "/LocalizedStrings.csv";
		}

		/// <summary>
		/// Gives the folder path plus "/LocalizedStrings" with no extension.
		/// </summary>
		public virtual string GetLocalizedStringAssetPath()
		{
			return GetLocalizedFolderPath("DataAssets") + "/LocalizedStrings";
		}

		public virtual string GetLocalizedStringDataPath()
		{
			// Reads the CSV from the Ship/DataAssets tree under Unity's dataPath, not from
			// streaming assets.
			return GetLocalizedStringFilePath(UnityEngine.Application.dataPath + "/Ship/DataAssets");
		}

		/// <summary>
		/// Gives the cached copy of the localized CSV under the same Locale/code layout inside
		/// temporaryCachePath.
		/// </summary>
		public virtual string GetLocalizedStringDataCachePath()
		{
			return GetLocalizedStringFilePath(UnityEngine.Application.temporaryCachePath);
		}

		public virtual string GetLocalizedStringFolderCachePath()
		{
			return GetLocalizedFolderPath(UnityEngine.Application.temporaryCachePath);
		}

		/// <summary>
		/// Rooted at the process working directory rather than at any Unity data path, so the
		/// result depends on where the process was started.
		/// </summary>
		public virtual string GetRootAssetBundlesPath()
		{
			return System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "assetbundles");
		}

		/// <summary>
		/// The platform name is lower-cased invariantly; "Android" becomes
		/// "&lt;cwd&gt;/assetbundles/android".
		/// </summary>
		public virtual string GetRootAssetBundlesPathForPlatform(string platform)
		{
			return System.IO.Path.Combine(GetRootAssetBundlesPath(), platform.ToLowerInvariant());
		}

		public virtual string GetBoardAssetBundlesPathForPlatform(string buildPlatform)
		{
			return GetRootAssetBundlesPathForPlatform(buildPlatform) + "/boards";
		}

		/// <summary>
		/// The scene name is lower-cased with the current culture; scene "Forest" on platform
		/// "Android" gives "&lt;cwd&gt;/assetbundles/android/boards/forest.ab".
		/// </summary>
		public virtual string GetBoardAssetBundlePath(string sceneName, string buildPlatform)
		{
			string bundlePath = GetBoardAssetBundlesPathForPlatform(buildPlatform) + "/" + sceneName.ToLower() + ASSET_BUNDLE_FILE_EXTENSION;
			return bundlePath;
		}

		/// <summary>
		/// Strips the platform bundle root from an absolute bundle path and returns the remainder,
		/// such as "boards/forest.ab".
		/// </summary>
		public virtual string GetRelativeAssetBundleName(string assetBundlePath, string platformString)
		{
			string bundlesFolder = GetRootAssetBundlesPathForPlatform(platformString) + "/";
			return GetPathRelativeTo(assetBundlePath, bundlesFolder);
		}

		public virtual string GetPathRelativeTo(string path, string relativeToPath)
		{
			// The Uri constructor needs an absolute path here; a relative string throws
			// UriFormatException.
			Uri originalAssetBundleUriObject = new Uri(path);
			// Trailing slashes and backslashes are trimmed and exactly one "/" is added, so
			// MakeRelativeUri treats the last segment as a folder; without it, that segment would
			// be dropped as a file name.
			Uri foldersProperlyTerminated = new Uri(relativeToPath.TrimEnd("\\/".ToCharArray()) + "/");
			string rebasedPath = foldersProperlyTerminated.MakeRelativeUri(originalAssetBundleUriObject).ToString();
			return rebasedPath;
		}

		public virtual string GetAssetBundlePathsManifestLocalCacheFolder(int version)
		{
			string folder = AssetBundleManifestVersionPathsProvider.GetManifestVersionFolder();
			// Version 3 gives the subfolder "UnityABVersion_3" under the manifest version folder.
			folder = System.IO.Path.Combine(folder, "UnityABVersion_" + version);
			return folder;
		}

		/// <summary>
		/// Appends the file name "AssetPathsManifest", with no extension, to the versioned cache
		/// folder.
		/// </summary>
		public virtual string GetAssetBundlePathsManifestLocalCachePath(int version)
		{
			string folder = GetAssetBundlePathsManifestLocalCacheFolder(version);
			folder = System.IO.Path.Combine(folder, "AssetPathsManifest");
			return folder;
		}

		private string DetermineInternalDataPath()
		{
			// A null result from the Android lookup, which happens when it threw, selects Unity's
			// persistent data path.
			return GetAndroidContextInternalFilesDir()
				?? UnityEngine.Application.persistentDataPath;
		}

		private string DetermineExternalDataPath()
		{
			return GetAndroidContextExternalFilesDir()
				?? UnityEngine.Application.persistentDataPath;
		}

		/// <summary>
		/// Returns null when any JNI step throws; the exception is logged and not rethrown, so the
		/// caller can fall back.
		/// </summary>
		private string GetAndroidContextExternalFilesDir()
		{
			string path = null;
			try
			{
				using (AndroidJavaClass objUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject objActivity = objUnity.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						// Passing null as the type argument asks Android for the root of the app's
						// external files directory rather than a typed subfolder.
						AndroidJavaObject objFiles = objActivity.Call<AndroidJavaObject>("getExternalFilesDir", null);
						path = objFiles.Call<string>("getAbsolutePath");
					}
				}
			}
			catch (Exception e)
			{
				ChannelLogger.LogError(LogChannels.COMMANDS, string.Format("Error fetching native Android external storage dir: {0}", e.Message));
			}
			return path;
		}

		private string GetAndroidContextInternalFilesDir()
		{
			string path = null;
			try
			{
				using (AndroidJavaClass objUnity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject objActivity = objUnity.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						// Uses the app's private internal files directory and mirrors the external
						// lookup in every other step.
						AndroidJavaObject objFiles = objActivity.Call<AndroidJavaObject>("getFilesDir");
						path = objFiles.Call<string>("getAbsolutePath");
					}
				}
			}
			catch (Exception e)
			{
				ChannelLogger.LogError(LogChannels.COMMANDS, string.Format("Error fetching native Android internal storage dir: {0}", e.Message));
			}
			return path;
		}
	}
}
