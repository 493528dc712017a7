/*
 * Scans the local inventory for card counts to correct and sends all corrections as one batch
 * through AddCardsToLocalPlayerInventorySignal. It then dispatches
 * AddUnownedInitialCardsForHeroSignal with an empty callback for each hero held with a count above
 * zero. Finally it dispatches FixupDecksSignal.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
    public class FixupLocalPlayerInventoryCommand : TimedCommand
    {
        private readonly HashSet<int> CardsToRemove = new HashSet<int>();

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public AddUnownedInitialCardsForHeroSignal AddUnownedInitialCardsForHeroSignal { private get; set; }

        [Inject]
        public FixupDecksSignal FixupDecksSignal { private get; set; }

        protected override void OnExecute()
        {
            var cardsToAdd = new Dictionary<int, int>();
            var inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            foreach(var kvp in inventory.Cards)
            {
                int cardId = kvp.Key;
                int count = kvp.Value;
                // Each correction is sent as a delta. Example: a Silver card at -2 gets +2,
                // bringing it to 0. A Silver card at 6 gets -2, bringing it to 4. A negative count
                // on a non-Silver card is left unchanged.
                if (CardsToRemove.Contains(cardId) && count > 0)
                {
                    cardsToAdd.Add(cardId, -count);
                }
                else if (count < 0)
                {
                    if (IsSilverCard(cardId))
                    {
                        cardsToAdd.Add(cardId, -count);
                    }
                }
                else if (count > 4 && IsSilverCard(cardId))
                {
                    cardsToAdd.Add(cardId, -(count - 4));
                }
            }

            if (cardsToAdd.Count > 0)
            {
                // No signal is dispatched when nothing needs correcting.
                AddCardsToLocalPlayerInventorySignal.Dispatch(cardsToAdd);
            }

            foreach(var kvp in inventory.Heroes)
            {
                string heroId = kvp.Key;
                int count = kvp.Value;
                if (count > 0)
                {
                    // Heroes held at zero or less are skipped; the callback ignores the cards it
                    // receives.
                    AddUnownedInitialCardsForHeroSignal.Dispatch(heroId, (Dictionary<int, int> cardsAdded) => { });
                }
            }

            FixupDecksSignal.Dispatch();
        }

        private bool IsSilverCard(int id)
        {
            // A card counts as Silver only when its Set equals exactly the string "Silver".
            return CardDataProvider.GetCardData(id).Set == "Silver";
        }
    }
}
