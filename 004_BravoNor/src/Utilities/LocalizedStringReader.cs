/*
 * Reads localized strings from an asset path into a dictionary of keys and values.
 */
using System.Collections.Generic;

namespace BravoNor.Utilities
{
	public interface LocalizedStringReader
	{
		Dictionary<string, string> ReadStrings(string assetPath);
	}
}
