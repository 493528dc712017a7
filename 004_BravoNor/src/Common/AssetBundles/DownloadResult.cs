/*
 * Outcome of one download: its URI, a success flag, and an error message that defaults to null.
 */
namespace BravoNor.Common.AssetBundles
{
	public class DownloadResult
	{
		public DownloadResult(string uri, bool succeeded, string errorMessage = null)
		{
			Uri = uri;
			Succeeded = succeeded;
			ErrorMessage = errorMessage;
		}
		
		public string Uri { get; private set; }
		public bool Succeeded { get; private set; }
		public string ErrorMessage { get; private set; }
	}
}
