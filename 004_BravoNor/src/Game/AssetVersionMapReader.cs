using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Parses lines of the form "asset = bundle1, bundle2" into a map from each bundle version to
	/// its asset version.
	/// </summary>
	public class AssetVersionMapReader
	{
		public static Dictionary<string, string> ReadFile(string text)
		{
			var dict = new Dictionary<string, string>();

			var lines = text.Split(new []{'\n'});

			foreach (var line in lines)
			{
				var splitByEquals = line.Split(new[] {'='});

				// A line with no '=' or with several is skipped, so empty text gives an empty map.
				if (splitByEquals.Length != 2)
				{
					continue;
				}

				var assetVersion = splitByEquals[0].Trim();
				var bundleVersions = splitByEquals[1].Trim().Split(new[] {','});

				foreach (var bundleVersion in bundleVersions)
				{
					// Trimming also drops '\r' from CRLF lines; a bundle version listed again on a
					// later line overwrites the earlier mapping.
					dict[bundleVersion.Trim()] = assetVersion;
				}
			}
			
			return dict;
		}
	}
}
