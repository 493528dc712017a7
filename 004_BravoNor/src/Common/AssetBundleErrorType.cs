namespace BravoNor.Common
{
	public enum AssetBundleErrorType
	{
		/// <summary>
		/// None is member 0, so it is the default of an unset field of this type.
		/// </summary>
		None,
		NetworkError,
		DiskError
	}
}
