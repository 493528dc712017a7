/*
 * Escapes spaces in a URL as %20; no other character changes.
 */
namespace BravoNor.Common
{
	public static class AssetBundleHelper
	{
		public static string EscapeUrl(string url) {
			return url.Replace(" ", "%20");
		}
	}
}
