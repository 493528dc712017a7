using System;
using BravoNor.Core.Utilities;

namespace BravoNor.Progression
{
    /// <summary>
    /// The Elo rating step: the player moves by k times the difference between the result (1 for
    /// a win, 0 otherwise) and the chance of winning that the two ratings predict.
    /// </summary>
    public class EloCalculator
    {
        public int CalculatePlayerElo(int playerElo, int opponentElo, int k, MatchResult result)
        {
            double expected = 1.0 / (1.0 + Math.Pow(10.0, (opponentElo - playerElo) / 400.0));
            double score = result == MatchResult.Win ? 1.0 : 0.0;
            return playerElo + (int)Math.Round(k * (score - expected));
        }
    }
}
