namespace BravoNor.Common
{
	/// <summary>
	/// An editor asset that is exported as a JSON data asset: the object returned is what the JSON
	/// holds.
	/// </summary>
	public interface JsonEnabledAssetProcessor
	{
		object ToJsonObject();
	}
}
