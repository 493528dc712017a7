/*
 * Record with plain fields for a card moved from a deck to a discard pile. It is filled from the
 * matching effect and printed through an entity formatter.
 */
using System;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class DiscardFromDeckRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Discarded card {0} from deck {1} to discard pile {2}";

        /// <summary>
        /// The ids use -1 for unset, and pool return restores -1 so a reused record carries no old
        /// ids.
        /// </summary>
        public int CardId = -1;
        public int DeckId = -1;
        public int DiscardPileId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardId = -1;
            DeckId = -1;
            DiscardPileId = -1;
        }

        public string ToDebugString()
        {
            return ToDebugString(DefaultEntityStringFormatter.Instance);
        }

        public void SetDataFromEffect(DiscardFromDeckEffect effect)
        {
            CardId = effect.TargetId;
            DeckId = effect.DeckId;
            DiscardPileId = effect.DiscardPileId;
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            // The arguments fill the placeholders in order: the card, then the deck, then the
            // discard pile, each converted by the given formatter.
            return string.Format( DESCRIPTION, entityFormatter.Convert( CardId ),
                entityFormatter.Convert( DeckId ), entityFormatter.Convert( DiscardPileId ) );
        }
    }
}
