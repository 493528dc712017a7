/*
 * Builds the on-disk location of a cached asset bundle under Unity's persistent data path. The
 * folder is named by a SHA-1 of the bundle's file name plus its version hash. When the shared
 * cache folder is missing, the directory tree is written to the error log.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace BravoNor.Common {
	public static class AssetBundleUtilities {
		public static void PrintDirs(string dir) {
			Debug.LogError(string.Format("Children of {0}", dir));
			var subdirs = Directory.GetDirectories(dir);
			foreach (var subdir in subdirs) {
				Debug.LogError(subdir);
			}
			foreach (var subdir in subdirs) {
				PrintDirs(subdir);
			}
		}

		public static string GetCacheDir() {
			string cacheDir = string.Format("{0}/UnityCache/Shared/", UnityEngine.Application.persistentDataPath);
			if (!Directory.Exists(cacheDir)) {
				PrintDirs(UnityEngine.Application.persistentDataPath);
			}
			return cacheDir;
		}

		public static string GetPathForBundle(string bundleName, Hash128 hash) {
			// Only the text after the last '/' is hashed: "ui/menus" becomes "menus", the hash
			// string is appended if it is valid, and the path is the cache dir, 40 hex digits,
			// then "/__data".
			int start = bundleName.LastIndexOf("/", StringComparison.InvariantCulture) + 1;
			string targetBundleName = bundleName.Substring(start, bundleName.Length - start);
			if (hash.isValid) {
				targetBundleName += hash.ToString();
			}
			return string.Format("{0}{1}/__data", GetCacheDir(), GetSHA1Hash(targetBundleName));
		}

		/// <summary>
		/// Writes each byte as two lowercase hex digits.
		/// </summary>
		static string GetSHA1Hash(string input) {
			using (SHA1 sha1 = SHA1.Create()) {
				byte[] hashBytes = sha1.ComputeHash(UTF8Encoding.UTF8.GetBytes(input));
				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < hashBytes.Length; i++) {
					builder.Append(hashBytes[i].ToString("x2"));
				}
				return builder.ToString();
			}
		}
	}
}
