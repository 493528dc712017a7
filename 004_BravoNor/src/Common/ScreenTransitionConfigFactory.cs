/*
 * Holds the table that decides which transition view plays between two screens. Each entry pairs a
 * current screen name with a next screen name and one of the ScreenTransitionType strings.
 * ScreenTransitionFactory builds the list once per factory instance and uses the view type of the
 * first entry whose pair matches exactly. Pairs are directional, so each direction of a round trip
 * needs its own entry. Ten screens lead into ChallengeHoldingTank by FadeToBlack, and it leaves to
 * Game by VersusScreen or to LandingScreen by FadeToBlack.
 */
namespace BravoNor.Common
{
    using System.Collections.Generic;

    public class ScreenTransitionConfigFactory
    {
        /// <summary>
        /// A fresh list is built on each call, so callers never share one. The name Background
        /// stands for a missing screen, because ScreenTransitionFactory substitutes it when either
        /// request is null. For example, a null current screen moving to LandingScreen matches the
        /// Background entry and plays FadeToBlack.
        /// </summary>
        public static List<TransitionConfig> MapTransitions()
        {
            // Every move into Game uses either FadeToBlackWithLoader or VersusScreen. VersusScreen
            // is used only for moves into Game from PlantProgression, ZombieProgression,
            // PvpModeSelect, ProgressionNarrative and ChallengeHoldingTank. Names are compared
            // with ordinal, case-sensitive string equality, so each must equal the
            // ScreenRequest.Name it is meant to match. No pair appears twice, so the order changes
            // no result today, but an added duplicate would be ignored in favour of the earlier
            // entry.
            List<TransitionConfig> transitionData = new List<TransitionConfig>
            {
                MapTransition("Background", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("Background", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("Background", "HeroRewardChoiceScreen", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("PrologueNarrative", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("NetworkRequestSpinner", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("NetworkRequestSpinner", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "PlantProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "ZombieProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "PvpFactionSelect", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "CollectionScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "ZombieHqUnlockNarrative", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PlantProgression", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PlantProgression", "ZombieProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PlantProgression", "Game", ScreenTransitionType.VERSUS_SCREEN),
                MapTransition("PlantProgression", "DeckEditor", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ZombieProgression", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ZombieProgression", "PlantProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ZombieProgression", "Game", ScreenTransitionType.VERSUS_SCREEN),
                MapTransition("ZombieProgression", "DeckEditor", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("SelectHeroForNewDeck", "DeckEditor", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PvpFactionSelect", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PvpModeSelect", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PvpModeSelect", "Game", ScreenTransitionType.VERSUS_SCREEN),
                MapTransition("LandingScreen", "PvpModeSelect", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("DeckSelectorScreen", "DeckEditor", ScreenTransitionType.FADE_TO_BLACK),
				MapTransition("CollectionScreen", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("DeckEditor", "PvpModeSelect", ScreenTransitionType.FADE_TO_BLACK),
				MapTransition("DeckEditor", "DeckSelectorScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("DeckEditor", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("PostGameNextGameScreen", "PvpModeSelect", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("PostGameNextGameScreen", "PlantProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PostGameNextGameScreen", "ZombieProgression", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PostGameNextGameScreen", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PostGameNextGameScreen", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("Game", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("PostGameNextGameScreen", "HeroRewardChoiceScreen", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("HeroRewardChoiceScreen", "HeroRewardSelectedNarrativeScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("HeroRewardSelectedNarrativeScreen", "PlantProgression", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("HeroRewardSelectedNarrativeScreen", "ZombieProgression", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("HeroRewardSelectedNarrativeScreen", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("HeroRewardSelectedNarrativeScreen", "PvpModeSelect", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ProgressionNarrative", "Game", ScreenTransitionType.VERSUS_SCREEN),
                MapTransition("ProgressionNarrative", "PlantProgression", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("ProgressionNarrative", "ZombieProgression", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("LandingScreen", "PlantHqUnlockNarrative", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PlantHqUnlockNarrative", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("SingleCardRewardScreen", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("CardRewardChoiceScreen", "Game", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("GameOverPackRewards", "PackOpeningScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PackOpeningScreen", "DeckEditor", ScreenTransitionType.FADE_TO_BLACK_WITH_LOADER),
                MapTransition("PackOpeningScreen", "PostGameNextGameScreen", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("LandingScreen", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PlantProgression", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ZombieProgression", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PvpFactionSelect", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PvpModeSelect", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("CollectionScreen", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("DeckEditor", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("Game", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("PersistentStore", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("OutOfCurrencyStore", "ChallengeHoldingTank", ScreenTransitionType.FADE_TO_BLACK),
                MapTransition("ChallengeHoldingTank", "Game", ScreenTransitionType.VERSUS_SCREEN),
                MapTransition("ChallengeHoldingTank", "LandingScreen", ScreenTransitionType.FADE_TO_BLACK),
            };
            // For any pair absent from this list, ScreenTransitionFactory.GetViewType returns an
            // empty view type and passes it to the view factory. No entry has Background as its
            // next screen, so a move to a null next screen always takes that path.
            return transitionData;
        }

        /// <summary>
        /// Keeps the table rows short; the arguments go straight to the TransitionConfig
        /// constructor in current, next, view type order.
        /// </summary>
        private static TransitionConfig MapTransition(string current, string next, string viewType)
        {
            // Nothing is validated, so any string, including null, is stored as given.
            return new TransitionConfig(current, next, viewType);
        }
    }
}
