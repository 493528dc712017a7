/*
 * Holds the string keys used for attribute names, plus an array that lists most of them for code
 * that walks every name. Only the string values act as keys, so renaming a constant leaves the key
 * as it is, but changing a value changes it.
 */
namespace BravoNor.Draper
{
    public abstract class DraperAttributeNames
    {
        /// <summary>
        /// Constant names and values often differ in form; DAYS_SINCE_LAST_CASH_PURCHASE_KEY, for
        /// example, holds "LstPrchDays". The value, not the name, is what is matched.
        /// </summary>
        public const string AGE_VERIFIED_KEY = "AgeVerified";
        public const string ASSET_VERSION_KEY = "AssetVersion";
        public const string CLIENT_TEST_KEY = "ClientTest";
        public const string CLIENT_VERSION_KEY = "ClientVersion";
        public const string CONSECUTIVE_PVE_LOSSES = "ConsecutivePVELoss";
        public const string CONSECUTIVE_PVP_LOSSES = "ConsecutivePVPLoss";
        public const string CONSECUTIVE_PVE_WINS = "ConsecutivePVEWins";
        public const string CONSECUTIVE_PVP_WINS = "ConsecutivePVPWins";
        public const string DAYS_SINCE_INSTALL_KEY = "DaysSinceInstall";
        public const string DAYS_SINCE_LAST_CASH_PURCHASE_KEY = "LstPrchDays";
        public const string PLANT_WINS_SINCE_SESSION_START = "SessionWinsP";
        public const string PLAYER_LOCAL_CURRENCY_KEY = "Currency";
        public const string PRIMARY_SIDE_KEY = "PrimarySide";
        public const string SILVER_CARDS_OWNED = "SilverCardsOwned";
        public const string SILVER_AVAILABLE = "Silver";
        public const string TOTAL_CENTS_SPENT = "TotSpent";
        public const string TOTAL_GAMES_PLAYED = "gamesPlayed";
        public const string TOTAL_GEMS_IN_INVENTORY_KEY = "TotGems";
        public const string TOTAL_PLANT_PVE_WINS = "TotPlantPvEWins";
        public const string TOTAL_PVE_WINS = "TotPvEWins";
        public const string TOTAL_ZOMBIE_PVE_WINS = "TotZombiePvEWins";
        public const string UUID = "uuid";
        public const string ZOMBIE_WINS_SINCE_SESSION_START = "SessionWinsZ";
        public const string TOTAL_QUEST_COMPLETIONS = "TotQuestComplete";
        public const string TOTAL_HEROES_OWNED = "TotHeroesOwned";
        public const string UNIQUE_PLANT_NODES_COMPLETED = "HighPlantNode";
        public const string UNIQUE_ZOMBIE_NODES_COMPLETED = "HighZombieNode";
        public const string LAST_HERO_PLAYED_NAME = "LastHero";
        public const string DAYS_SINCE_LAST_QUEST_COMPLETION = "DaysSinceLastQuest";
        public const string AB_TEST_GROUPS_STRING = "AbTests";
        public const string RATED = "Rated";
        public const string DAYS_SINCE_PVP = "DaysSincePvP";

        public const string QUEST_LINEAR_PROGRESSION = "QuestLinearProgression";

        /// <summary>
        /// DeviceInfoDraperAttributesProvider writes its lower-cased device id under this key.
        /// </summary>
        public const string DEVICE_TYPE = "device";

        /// <summary>
        /// Holds 31 of the 34 names, sorted by constant name except that QUEST_LINEAR_PROGRESSION
        /// comes before PRIMARY_SIDE_KEY. ASSET_VERSION_KEY, CLIENT_VERSION_KEY and
        /// SILVER_AVAILABLE are not in it, so code that walks this array never sees those three. A
        /// name added above reaches such code only once it is also added here.
        /// </summary>
        public static string[] AllAttributeNames = new []
        {
            AB_TEST_GROUPS_STRING,
            AGE_VERIFIED_KEY,
            CLIENT_TEST_KEY,
            CONSECUTIVE_PVE_WINS,
            CONSECUTIVE_PVP_WINS,
            CONSECUTIVE_PVE_LOSSES,
            CONSECUTIVE_PVP_LOSSES,
            DAYS_SINCE_INSTALL_KEY,
            DAYS_SINCE_LAST_CASH_PURCHASE_KEY,
            DAYS_SINCE_PVP,
            DAYS_SINCE_LAST_QUEST_COMPLETION,
            DEVICE_TYPE,
            LAST_HERO_PLAYED_NAME,
            PLANT_WINS_SINCE_SESSION_START,
            PLAYER_LOCAL_CURRENCY_KEY,
            QUEST_LINEAR_PROGRESSION,
            PRIMARY_SIDE_KEY,
            RATED,
            SILVER_CARDS_OWNED,
            TOTAL_CENTS_SPENT,
            TOTAL_GEMS_IN_INVENTORY_KEY,
            TOTAL_GAMES_PLAYED,
            TOTAL_HEROES_OWNED,
            TOTAL_PLANT_PVE_WINS,
            TOTAL_PVE_WINS,
            TOTAL_QUEST_COMPLETIONS,
            TOTAL_ZOMBIE_PVE_WINS,
            UNIQUE_PLANT_NODES_COMPLETED,
            UNIQUE_ZOMBIE_NODES_COMPLETED,
            UUID,
            ZOMBIE_WINS_SINCE_SESSION_START,
        };

    }
}
