/*
 * Supplies the collection screen's cards for one faction. AddCardsToHolder walks every card id,
 * keeps those DeckEditorUtils allows for Faction, and files each one in the holder as Owned or
 * Unowned. Faction is public; the show command sets it, and the controller rewrites it on a
 * faction switch before rebuilding counts.
 */
using BravoNor.DeckEditor;
using BravoNor.Inventory;
using System.Collections.Generic;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.UI;

namespace BravoNor.CollectionScreen
{
    public class CollectionScreenDataProvider : CardScreenDataProvider
    {
        // data
        public FactionType Faction;

        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }

        public void AddCardsToHolder(CardScreenCardCountHolder holder)
        {
            var inv = PlayerInventoryHolder.GetLocalPlayerInventory();

            List<int> allCardIds = new List<int>();
            CardDataProvider.GetAllCardIds(allCardIds);

            for (var i = 0; i < allCardIds.Count; i++)
            {
                var cardId = allCardIds[i];
                var cardData = CardDataProvider.GetCardData(cardId);
                if (!DeckEditorUtils.IsCardAllowedForFaction(Faction, cardData))
                {
                    continue;
                }

                // A missing key and a stored 0 both count as unowned. For example, a card held
                // twice adds (id, Owned, 2), while an unheld card adds (id, Unowned, 1) so that it
                // appears once.
                var count = inv.Cards.ContainsKey(cardId) ? inv.Cards[cardId] : 0;
                if (count == 0)
                {
                    holder.AddCard(cardId, CardLocation.Unowned, 1);
                }
                else
                {
                    holder.AddCard(cardId, CardLocation.Owned, count);
                }
            }
        }

        public string GetDeckName()
        {
            return string.Empty;
        }

        public int GetRequiredDeckSize()
        {
            return 0;
        }

        public void SaveOverDeck(IEnumerable<int> cards)
        {
        }

        public void DeleteDeck()
        {
        }
    }
}
