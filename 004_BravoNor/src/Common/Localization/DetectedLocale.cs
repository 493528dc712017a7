/*
 * Holds a language code and a country code, plus static predefined instances for common pairs.
 * Both values are set once in the constructor and can only be read afterwards.
 */
namespace BravoNor.Common.Localization
{
	public class DetectedLocale
	{
		/// <summary>
		/// Each predefined instance is its own object, and the class does not override equality, so
		/// == compares references. To match a detected locale, compare Language and Country
		/// instead.
		/// </summary>
		public static DetectedLocale EnglishUnitedStatesLocale = new DetectedLocale("en", "us");
		public static DetectedLocale PortugueseBrazilLocale = new DetectedLocale("pt", "br");
		public static DetectedLocale FrenchFranceLocale = new DetectedLocale("fr", "fr");
		public static DetectedLocale JapaneseJapanLocale = new DetectedLocale("ja", "jp");
		public static DetectedLocale ItalianItalyLocale = new DetectedLocale("it", "it");
		public static DetectedLocale KoreanKoreaLocale = new DetectedLocale("ko", "kr");
		public static DetectedLocale GermanGermanyLocale = new DetectedLocale("de", "de");
		public static DetectedLocale ChineseChinaLocale = new DetectedLocale("zh", "cn");
		public static DetectedLocale ChineseTaiwanLocale = new DetectedLocale("zh", "tw");
		public static DetectedLocale RussianRussiaLocale = new DetectedLocale("ru", "ru");
		public static DetectedLocale SpanishSpainLocale = new DetectedLocale("es", "es");

		public string Language { get; private set; }
		public string Country { get; private set; }

		/// <summary>
		/// Stores the arguments exactly as given, with no case change and no null check.
		/// </summary>
		public DetectedLocale(string language, string country)
		{
			Language = language;
			Country = country;
		}
	}
}
