using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI
{
    /// <summary>
    /// What the AI has found so far in the current decision: the best play and its score.
    /// </summary>
    public class AiContext
    {
        public int PlayerId = -1;
        public readonly Play BestPlay = new Play();
        public float BestScore;
        public bool HasBestPlay;

        public void Reset(int playerId)
        {
            PlayerId = playerId;
            HasBestPlay = false;
            BestScore = float.MinValue;
            BestPlay.HandleReturnToPool(null);
        }

        /// <summary>
        /// Keeps the play if it scores higher than the best so far; on a tie the first stays.
        /// </summary>
        public void Offer(Play play, float score)
        {
            if (HasBestPlay && score <= BestScore)
            {
                return;
            }
            HasBestPlay = true;
            BestScore = score;
            CopyPlay(play, BestPlay);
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
    }
}
