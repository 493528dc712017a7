/*
 * Maps the outcome of a finished game to the currency source value used by game currency metrics.
 * The match type given at construction chooses between PvP and PvE. For PvP, the PvP model's mode
 * then chooses between casual and ranked, and in every branch the win and loss flags choose the
 * final value. The mode is read from the model when the method is called, not at construction. Any
 * path that fits none of these cases returns null, such as a PvP mode other than casual or ranked,
 * or a game with neither flag set.
 */
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.CopernicusEvents
{
    public class EndGameGameCurrencySourceDecider : IEndGameGameCurrencySourceDecider
    {
        private readonly MatchType MatchType;
        private readonly PvpModel PvpModel;

        public EndGameGameCurrencySourceDecider(MatchType matchType, PvpModel pvpModel)
        {
            MatchType = matchType;
            PvpModel = pvpModel;
        }

        /// <summary>
        /// Each branch tests wasGameWon before wasGameLost, so if both are true the result is the
        /// win value.
        /// </summary>
        public CopernicusGameCurrencySource? GetGameCurrencySource(bool wasGameWon, bool wasGameLost)
        {
            CopernicusGameCurrencySource? gameCurrencySource;
            
            if (MatchType.IsPvp())
            {
                gameCurrencySource = GetPvpGameCurrencySource(wasGameWon, wasGameLost);
            }
            else
            {
                gameCurrencySource = GetPveGameCurrencySource(wasGameWon, wasGameLost);
            }

            return gameCurrencySource;
        }

        private CopernicusGameCurrencySource? GetPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
        {
            // For example, ranked mode with a win gives PvPRankedWin, and any mode other than
            // these two gives null.
            var wasTheCasualGameMode = PvpModel.Mode == PvpMode.Casual;
            var wasTheRankedGameMode = PvpModel.Mode == PvpMode.Ranked;

            if (wasTheCasualGameMode)
            {
                return GetCasualPvpGameCurrencySource(wasGameWon, wasGameLost);
            }

            if (wasTheRankedGameMode)
            {
                return GetRankedPvpGameCurrencySource(wasGameWon, wasGameLost);
            }

            return null;
        }

        private CopernicusGameCurrencySource? GetCasualPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
        {
            if (wasGameWon)
            {
                return CopernicusGameCurrencySource.PvPCasualWin;
            }

            if (wasGameLost)
            {
                return CopernicusGameCurrencySource.PvPCasualLoss;
            }

            // Null when neither flag is set, so callers must handle a missing source.
            return null;
        }

        private CopernicusGameCurrencySource? GetRankedPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
        {
            if (wasGameWon)
            {
                return CopernicusGameCurrencySource.PvPRankedWin;
            }

            if (wasGameLost)
            {
                return CopernicusGameCurrencySource.PvPRankedLoss;
            }

            return null;
        }
        
        /// <summary>
        /// Used for every match that MatchType.IsPvp() rejects.
        /// </summary>
        private CopernicusGameCurrencySource? GetPveGameCurrencySource(bool wasGameWon, bool wasGameLost)
        {
            if (wasGameWon)
            {
                return CopernicusGameCurrencySource.PvEWin;
            }

            if (wasGameLost)
            {
                return CopernicusGameCurrencySource.PvELoss;
            }

            return null;
        }
    }
}
