using System.Collections.Generic;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI
{
    /// <summary>
    /// What the AI has found so far in the current decision of each player it plays: the best
    /// play and its score. Both players decide at once in the mulligan, so each keeps its own.
    /// </summary>
    public class AiContext
    {
        private class Decision
        {
            public readonly Play BestPlay = new Play();
            public float BestScore = float.MinValue;
            public bool HasBestPlay;
        }

        private readonly Dictionary<int, Decision> Decisions = new Dictionary<int, Decision>();

        public void Reset(int playerId)
        {
            Decisions[playerId] = new Decision();
        }

        /// <summary>
        /// Keeps the play for its player if it scores higher than that player's best so far; on a
        /// tie the first stays.
        /// </summary>
        public void Offer(Play play, float score)
        {
            Decision decision = Get(play.PlayerId);
            if (decision.HasBestPlay && score <= decision.BestScore)
            {
                return;
            }
            decision.HasBestPlay = true;
            decision.BestScore = score;
            CopyPlay(play, decision.BestPlay);
        }

        /// <summary>
        /// The player's best play so far, or null before any.
        /// </summary>
        public Play GetBestPlay(int playerId)
        {
            Decision decision = Get(playerId);
            return decision.HasBestPlay ? decision.BestPlay : null;
        }

        public static void CopyPlay(Play from, Play to)
        {
            to.Type = from.Type;
            to.CardId = from.CardId;
            to.PlayerId = from.PlayerId;
            to.OrderInTargetLocation = from.OrderInTargetLocation;
            to.Targets.Clear();
            to.Targets.AddRange(from.Targets);
        }

        private Decision Get(int playerId)
        {
            Decision decision;
            if (!Decisions.TryGetValue(playerId, out decision))
            {
                decision = new Decision();
                Decisions[playerId] = decision;
            }
            return decision;
        }
    }
}
