/*
 * Collects the string keys that identify screens as compile-time constants. C# const values are
 * copied into each calling assembly when it is compiled, so changing a value here means rebuilding
 * every assembly that uses it. All 43 values are distinct, so no two constants name the same
 * screen key.
 */
namespace BravoNor.Common
{
    /// <summary>
    /// A static class with only const members: it holds no state and cannot be instantiated.
    /// </summary>
    public static class ScreenName
    {
        public const string NETWORK_REQUEST_SPINNER = "NetworkRequestSpinner";
        public const string PROLOGUE_NARRATIVE = "PrologueNarrative";
        public const string BACKGROUND = "Background";
        public const string LANDING_SCREEN = "LandingScreen";
        public const string PLANT_PROGRESSION = "PlantProgression";
        public const string ZOMBIE_PROGRESSION = "ZombieProgression";
        public const string GAME = "Game";
        public const string SPLASH = "Splash";
        /// <summary>
        /// The value is PostGameNextGameScreen, not PostGameScreen, so search by the value rather
        /// than the constant name when matching screen keys.
        /// </summary>
        public const string POST_GAME_SCREEN = "PostGameNextGameScreen";
        public const string PVP_FACTION_SELECT = "PvpFactionSelect";
        public const string PVP_MODE_SELECT = "PvpModeSelect";
        public const string PERSISTENT_STORE = "PersistentStore";
        public const string OUT_OF_CURRENCY_STORE = "OutOfCurrencyStore";
        public const string PURCHASE_OVERLAY = "PurchaseOverlay";
        public const string HERO_REWARD_CHOICE = "HeroRewardChoiceScreen";
        public const string HERO_REWARD_SELECTED_NARRATIVE = "HeroRewardSelectedNarrativeScreen";
        public const string PLANT_HQ_UNLOCK_NARRATIVE = "PlantHqUnlockNarrative";
        /// <summary>
        /// The PVE prefix is upper case here, unlike the Pvp prefix of the PvP screens. Default
        /// string comparison is case-sensitive, so the casing must match exactly.
        /// </summary>
        public const string PVE_YOU_WON = "PVEYouWon";
        public const string PVE_YOU_LOST = "PVEYouLost";
        public const string GENERIC_ERROR_MSG_BOX = "GenericErrorMsgBox";
        public const string LANDING_SCREEN_STORE_TUTORIAL = "LandingScreenStoreTutorial";
        public const string CARD_INSPECTION_OVERLAY = "CardInspectionOverlay";
        public const string SINGLE_CARD_REWARD_SCREEN = "SingleCardRewardScreen";
        public const string CARD_REWARD_CHOICE = "CardRewardChoiceScreen";
        public const string GAME_OVER_REWARDS = "GameOverRewards";
        public const string STAR_REWARDS = "StarRewards";
        /// <summary>
        /// The value drops the Notice suffix that the constant name carries.
        /// </summary>
        public const string EARNED_ALL_SILVER_NOTICE = "EarnedAllSilver";
        public const string SETTINGS_SCREEN = "SettingsScreen";
        public const string CARD_COLOR_DESCRIPTION_SCREEN = "CardColorDescriptionScreen";
        public const string PROGRESSION_NARRATIVE = "ProgressionNarrative";
        public const string DECK_EDITOR = "DeckEditor";
        public const string COLLECTION_SCREEN = "CollectionScreen";
        public const string SELECT_HERO_FOR_NEW_DECK = "SelectHeroForNewDeck";
        public const string SUPERPOWER_STACK = "SuperpowerStack";
        public const string DECK_SELECTOR_SCREEN = "DeckSelectorScreen";
        /// <summary>
        /// Despite the PREFAB suffix in the name, the value is FeatureUnlockToastScreen, in the
        /// same style as the other screen keys.
        /// </summary>
        public const string FEATURE_UNLOCK_TOAST_PREFAB = "FeatureUnlockToastScreen";
        public const string GAME_OVER_PACK_REWARDS = "GameOverPackRewards";
        public const string PACK_OPENING_SCREEN = "PackOpeningScreen";
        /// <summary>
        /// The value leaves out the word Deck: it is DeleteConfirmScreen.
        /// </summary>
        public const string DELETE_DECK_CONFIRM_SCREEN = "DeleteConfirmScreen";
        /// <summary>
        /// The value includes Unlock, matching PlantHqUnlockNarrative above rather than the
        /// constant name.
        /// </summary>
        public const string ZOMBIE_HQ_NARRATIVE = "ZombieHqUnlockNarrative";
        public const string CHALLENGE_HOLDING_TANK = "ChallengeHoldingTank";
        public const string INITIAL_LOGIN_PROMPT = "InitialLoginPrompt";
        public const string ONLINE_REQUIRED_FOR_IDENTITY = "OnlineRequiredForIdentity";
    }
}
