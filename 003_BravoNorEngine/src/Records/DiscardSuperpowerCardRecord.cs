/*
 * Record with plain fields for a superpower card moved from its pool to a discard pile, with a
 * formatted debug description.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class DiscardSuperpowerCardRecord : Record, Poolable
    {
        private const string DESCRIPTION_FORMAT = "Superpower card {0} was discarded from {1} to {2}";

        /// <summary>
        /// All three ids default to -1 and go back to -1 when the record returns to the pool.
        /// </summary>
        public int CardId = -1;
        public int SuperpowerPoolId = -1;
        public int DiscardPileId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardId = -1;
            SuperpowerPoolId = -1;
            DiscardPileId = -1;
        }

        public string ToDebugString()
        {
            return ToDebugString(DefaultEntityStringFormatter.Instance);
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            // The placeholders take the card, pool and discard pile ids in that order, each
            // converted by the given formatter.
            return string.Format(
                DESCRIPTION_FORMAT,
                entityFormatter.Convert(CardId),
                entityFormatter.Convert(SuperpowerPoolId),
                entityFormatter.Convert(DiscardPileId));
        }
    }
}
