namespace BravoNor.Game
{
	/// <summary>
	/// Process-wide asset version; it stays null until a version is chosen.
	/// </summary>
	public class CurrentAssetVersion
	{
		public static string Version;
	}
}
