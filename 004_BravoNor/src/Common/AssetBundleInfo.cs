using UnityEngine;
namespace BravoNor.Common {

	#region AssetBundleInfo
	/// AssetBundleInfo
	public class AssetBundleInfo {
		private string AssetBundleNameField;
		// Filenames can be case insensitive on target deployment environments
		// Curently the only bundle with capital letters in the filename is the board name bundle
		public string LocalFileSystemAssetBundleName { get; private set; }

		public AssetBundleInfo(string assetBundleName, Hash128 versionHash) {
			AssetBundleName = assetBundleName;
			VersionHash = versionHash;
		}

		public string AssetBundleName {
			get { return AssetBundleNameField; }
			set {
				AssetBundleNameField = value;
				// Only lower-case "boards" and "carddata" are recapitalized, to match the file
				// names on disk, wherever they appear in the name.
				LocalFileSystemAssetBundleName = value.
					Replace("boards", "Boards").
					Replace("carddata", "CardData");
			}
		}
		public Hash128 VersionHash { get; private set; }
	}
	#endregion
}
