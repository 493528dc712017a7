/*
 * Turns a bundle path into an absolute URI. A relative path is first placed under the root bundles
 * folder, while a rooted path or an absolute URI is kept as given.
 */
using System;
using System.IO;
using BravoNor.Application;

namespace BravoNor.Common
{
	public class LocalAssetBundleUriCreator : AssetBundleUriCreatorInterface
	{
		public LocalAssetBundleUriCreator()
		{
		}

		[Inject]
		public FilePaths FilePaths { private get; set; }
		
		public string CreateUriFromRelativeAssetBundlePath(string assetBundlePath)
		{
			string assetBundleUri = assetBundlePath;

			if (IsRelativePath(assetBundlePath) && !IsWellFormedAbsoluteUri(assetBundlePath))
			{
				assetBundleUri = Path.Combine(FilePaths.GetRootAssetBundlesPath(), assetBundleUri);
			}
            
			// Throws UriFormatException if the result still cannot be parsed; AbsoluteUri returns
			// the escaped form, so spaces become %20.
			Uri asUri = new Uri(assetBundleUri);
			return asUri.AbsoluteUri;
		}

		private bool IsRelativePath(string path)
		{
			return !Path.IsPathRooted(path);
		}

		private bool IsWellFormedAbsoluteUri(string path)
		{
			return Uri.TryCreate(path, UriKind.Absolute, out var _);
		}

		public string CreateUriFromAssetBundleName(string assetBundleName)
		{
			return CreateUriFromRelativeAssetBundlePath(assetBundleName);
		}
	}
}
