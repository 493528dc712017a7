/*
 * Builds tooltip text for a keyword ability: it picks a faction-specific localization key,
 * translates it, converts inline tags and formats the given number into the result.
 */
namespace BravoNor.CardInspection
{
    using BravoNor.Utilities;
    using BravoNor.Game;
    using BravoNor.Engine;

    public class KeywordAbilityInfoProvider
    {
        const string KEYWORD_ABILITY_LOCKEY_FORMAT_STRING_ZOMBIES = "ability_desc_zombies_{0}";
        const string KEYWORD_ABILITY_LOCKEY_FORMAT_STRING_PLANTS = "ability_desc_plants_{0}";

        [Inject] public InlineTextTagConverter InlineTextTagConverter { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }

        private string GetLocKeyForKeyword(KeywordAbility keywordAbility, FactionType faction)
        {
            // Plants uses the plants key and any other faction the zombies key. The keyword name
            // is lower-cased, so member Abc with Plants gives ability_desc_plants_abc.
            return string.Format(faction == FactionType.Plants ?
                                 KEYWORD_ABILITY_LOCKEY_FORMAT_STRING_PLANTS :
                                 KEYWORD_ABILITY_LOCKEY_FORMAT_STRING_ZOMBIES,
                                 keywordAbility.ToString().ToLower());
        }

        public string GetKeywordDescription(BravoNor.Game.KeywordAbility keywordAbility, FactionType faction, int parameter)
        {
            string locString = GetLocKeyForKeyword(keywordAbility, faction);
            string localizedString = LocalizationMapper.TranslateString(locString);
            string convertedString = InlineTextTagConverter.Convert(localizedString);
            // The number fills {0} in the converted text; for example, "Deals {0} damage" with 3
            // becomes "Deals 3 damage". Unbalanced braces in the text make string.Format throw.
            string formattedString = string.Format(convertedString, parameter);
            return formattedString;
        }
    }
}
