using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Data for one Gameplay metric, filled while a game runs and sent when it ends: the heroes and
    /// decks of both sides, how the game went and ended, the player's ratings and rewards, and for
    /// PvP the match, its mode and the ranked stars.
    /// </summary>
    public class CopernicusGameplayEvent
    {
        public bool IsPvPMatch;
        public string HeroUsed;
        public string OpponentHeroId;
        public string PlayerDeckId;
        public DeckData PlayerDeckData;
        public DeckData OpponentDeckData;
        public string ProgressionId;
        public string NodeId;
        public float GameTimeSeconds;
        public CopernicusGameplayEndOfGameState EndOfGameState;
        public int TurnCount;
        public int TimesBlocked;
        public int TimesHeroPowerUsed;
        public int NumDuplicatePlays;
        public bool IsNetworkUp;
        public int NewPlayerElo;
        public int PlayerEloChange;
        public int GemsEarned;
        public int CurrentGemBalance;
        public int RewardChoiceOne;
        public int RewardChoiceTwo;
        public int RewardChosen;
        public string PvpMatchId;
        public PvpMode PvpGameMode;
        public int LifetimePvpGames;
        public float TimeToMatch;
        public int StarsEarned;
        public int StarBalance;
        public int PlayerRank;
    }
}
