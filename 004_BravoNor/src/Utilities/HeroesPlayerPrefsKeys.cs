/*
 * Holds PlayerPrefs key names as constants.
 */
namespace BravoNor.Utilities
{
	public abstract class HeroesPlayerPrefsKeys
	{
		public const string HAS_SEEN_LOGIN_PROMPT = "SeenLoginPrompt";
	}
}
