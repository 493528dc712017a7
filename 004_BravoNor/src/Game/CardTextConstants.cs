/*
 * Builds localization keys by joining a card's asset id with fixed suffixes, for example "x"
 * becomes "x_name". It also builds subtype keys with a prefix and picks a card-type key from card
 * data.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
    public class CardTextConstants
    {
        public const string NAME_POSTFIX = "_name";
        public const string SHORT_DESCRIPTION_POSTFIX = "_shortDesc";
        public const string LONG_DESCRIPTION_POSTFIX = "_longDesc";
        public const string TARGET_HINT_POSTFIX = "_Targeting";
        public const string FLAVOR_TEXT_POSTFIX = "_flavorText";
        public const string SUBTYPE_PREFIX = "subtype_";

        private const string LOCKEY_TYPE_PLANT = "type_plant";
        private const string LOCKEY_TYPE_ZOMBIE = "type_zombie";
        private const string LOCKEY_TYPE_TRICK = "type_trick";
        private const string LOCKEY_TYPE_SUPERPOWER = "type_superpower";

        public static string GetName(string assetId) { return assetId + NAME_POSTFIX; }
        public static string GetShortDescription(string assetId) { return assetId + SHORT_DESCRIPTION_POSTFIX; }
        public static string GetLongDescription(string assetId) { return assetId + LONG_DESCRIPTION_POSTFIX; }
        public static string GetTargetHint(string assetId) { return assetId + TARGET_HINT_POSTFIX; }
        public static string GetFlavorText(string assetId) { return assetId + FLAVOR_TEXT_POSTFIX; }
        public static string GetSubtypeString(string subtypeString) { return SUBTYPE_PREFIX + subtypeString; }

        /// <summary>
        /// The fighter check comes first. A fighter with Faction Plants gets the plant key, and a
        /// fighter of any other faction gets the zombie key. A card that is not a fighter but is a
        /// power gets the superpower key. Everything else falls to trick, so a card flagged as both
        /// fighter and power gets a fighter key.
        /// </summary>
        public static string GetTypeLocKey(CardData cardData)
        {
            if (cardData.IsFighter)
            {
                return cardData.Faction == FactionType.Plants ? LOCKEY_TYPE_PLANT : LOCKEY_TYPE_ZOMBIE;
            }
            else if (cardData.IsPower)
            {
                return LOCKEY_TYPE_SUPERPOWER;
            }
            else
            {
                return LOCKEY_TYPE_TRICK;
            }
        }
    }
}
