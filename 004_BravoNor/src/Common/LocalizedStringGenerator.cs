using BravoNor.Utilities;

namespace BravoNor.Common
{
	/// <summary>
	/// An asset that adds the text keys it shows to the localized strings.
	/// </summary>
	public interface LocalizedStringGenerator
	{
		void GenerateStrings(LocalizedStringWriter writer);
	}
}
