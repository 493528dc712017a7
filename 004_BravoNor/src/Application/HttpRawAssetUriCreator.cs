namespace BravoNor.Application
{
	/// <summary>
	/// Makes the download address of a raw (not bundled) asset file from its file name.
	/// </summary>
	public interface HttpRawAssetUriCreator
	{
		string CreateUriForRawAsset(string filename);
	}
}
