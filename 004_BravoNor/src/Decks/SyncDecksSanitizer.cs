/*
 * Reduces a collection of deck deltas in place before upload, in four fixed steps. A deletion
 * delta is one that carries only an id: no cards and a null hero, name and theme. First, every
 * other delta sharing a deletion delta's id is removed. Next, deltas with a null or empty id are
 * dropped. Then each id keeps only its last delta in list order. Last, card-less non-deletion
 * deltas whose id matches no deck held locally by DecksHolder are removed.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public class SyncDecksSanitizer : ISyncDecksSanitizer
    {
        [Inject]
        public DecksHolder DecksHolder { private get; set; }

        public void Sanitize(PlayerDeckCollection deckDeltas)
        {
            // Order matters: the deletion step runs before the keep-last step, so a deletion wins
            // whatever its position. For example, [edit A, delete A, edit A] becomes just [delete
            // A].
            RemoveDeltasOfDeletedDecks(deckDeltas);
            RemoveInvalidDeltas(deckDeltas);
            RemoveRedundantDeckDeltas(deckDeltas);
            RemoveEmptyDeckDeltasThatDontHaveCorrespondingExistingDeck(deckDeltas);
        }

        private bool IsDeletionDelta(PlayerDeck deckDelta)
        {
            return deckDelta.Cards.Count == 0 &&
                   deckDelta.HeroId == null &&
                   deckDelta.Name == null &&
                   deckDelta.Theme == null &&
                   deckDelta.Id != null;
        }

        private void RemoveDeltasOfDeletedDecks(PlayerDeckCollection deckDeltas)
        {
            List<PlayerDeck> deletionDeltas = GetDeletionDeltas(deckDeltas);
            for (int i = 0; i < deletionDeltas.Count; i++)
            {
                // ReferenceEquals spares the deletion delta object itself while removing every
                // other delta with its id.
                deckDeltas.Decks.RemoveAll(deckDelta => deckDelta.Id == deletionDeltas[i].Id && !object.ReferenceEquals(deckDelta, deletionDeltas[i]));
            }
        }

        private List<PlayerDeck> GetDeletionDeltas(PlayerDeckCollection deckDeltas)
        {
            List<PlayerDeck> deletionDeltas = new List<PlayerDeck>();

            for (int i = 0; i < deckDeltas.Decks.Count; i++)
            {
                if (IsDeletionDelta(deckDeltas.Decks[i]))
                {
                    deletionDeltas.Add(deckDeltas.Decks[i]);
                }
            }

            return deletionDeltas;
        }

        private void RemoveInvalidDeltas(PlayerDeckCollection deckDeltas)
        {
            // A null-id delta can't be a deletion delta, because IsDeletionDelta requires a
            // non-null id, so such deltas survive the first step and are dropped here.
            deckDeltas.Decks.RemoveAll(deckDelta => string.IsNullOrEmpty(deckDelta.Id));
        }

        private void RemoveRedundantDeckDeltas(PlayerDeckCollection deckDeltaCollection)
        {
            var uniqueDeltaIds = GetUniqueDeltaIds(deckDeltaCollection);
            foreach (var id in uniqueDeltaIds)
            {
                List<PlayerDeck> deckDeltasOfId = GetPlayerDeckDeltasOfId(id, deckDeltaCollection);
                if (deckDeltasOfId.Count > 0)
                {
                    // FindAll keeps list order, so the last match is the latest delta for the id.
                    // For example, [A1, B1, A2] becomes [B1, A2].
                    deckDeltasOfId.RemoveRange(deckDeltasOfId.Count - 1, 1); //Remove last item. This is the one which we must keep.
                    deckDeltaCollection.Decks.RemoveAll(deckDelta => deckDeltasOfId.Contains(deckDelta));
                }
            }
        }

        private IEnumerable<string> GetUniqueDeltaIds(PlayerDeckCollection deckDeltas)
        {
            HashSet<string> uniqueIds = new HashSet<string>();
            for (int i = 0; i < deckDeltas.Decks.Count; i++)
            {
                uniqueIds.Add(deckDeltas.Decks[i].Id);
            }
            return uniqueIds;
        }

        private List<PlayerDeck> GetPlayerDeckDeltasOfId(string id, PlayerDeckCollection deckDeltas)
        {
            return deckDeltas.Decks.FindAll(deckDelta => deckDelta.Id == id);
        }

        private void RemoveEmptyDeckDeltasThatDontHaveCorrespondingExistingDeck(PlayerDeckCollection deckDeltas)
        {
            PlayerDeckCollection existingDecks = DecksHolder.GetLocalPlayerDecks();
            // A delta is dropped only when it has no cards, isn't a deletion delta, and its id
            // matches no deck in the local collection.
            List<PlayerDeck> deltasToRemove = deckDeltas.Decks.FindAll(deckDelta => deckDelta.Cards.Count == 0 && !IsDeletionDelta(deckDelta) && !ContainsDeckOfId(existingDecks, deckDelta.Id));
            deckDeltas.Decks.RemoveAll(deckDelta => deltasToRemove.Contains(deckDelta));
        }

        private bool ContainsDeckOfId(PlayerDeckCollection deckCollection, string id)
        {
            // TrueForAll is true for an empty list, so an empty local collection contains no id
            // and this returns false.
            return !deckCollection.Decks.TrueForAll(deck => deck.Id != id);
        }
    }
}
