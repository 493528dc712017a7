/*
 * Builds a hero's name localization key; for example, "abc" becomes "hero_abc_name".
 */
namespace BravoNor.Game
{
    public class HeroTextConstants
    {
        public const string HERO_PREFIX = "hero_";
        public const string NAME_POSTFIX = "_name";

        public static string GetNameLocKey(string heroId) { return HERO_PREFIX + heroId + NAME_POSTFIX; }
    }
}
