/*
 * Applies a map of card id to count change to the local player inventory, where a negative count
 * removes copies. Each entry changes the inventory and, unless a subclass turns
 * UpdateInventoryDelta off, the inventory delta as well. A removal the inventory cannot cover is
 * skipped completely. After the loop the command stamps LastReceivedNewCards, persists local data,
 * writes the inventory and delta, and dispatches PlayerInventoryModifiedSignal.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;

namespace BravoNor.Inventory
{
    public class AddCardsToLocalPlayerInventoryCommand : HeroesCommand
    {
        [Inject]
        public Dictionary<int, int> CardsToAdd { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public LocalPlayerInventoryPersister LocalPlayerInventoryPersister { private get; set; }

        [Inject]
        public PlayerInventoryDeltaHolder PlayerInventoryDeltaHolder { private get; set; }

        [Inject]
        public LocalPlayerInventoryDeltaPersister LocalPlayerInventoryDeltaPersister { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set; }

        /// <summary>
        /// Subclasses return false to change only the full inventory and leave the delta and its
        /// file untouched.
        /// </summary>
        protected virtual bool UpdateInventoryDelta
        {
            get { return true; }
        }

        public override void Execute()
        {
            PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            PlayerInventory inventoryDelta = PlayerInventoryDeltaHolder.GetLocalPlayerInventory();

            foreach (int cardId in CardsToAdd.Keys)
            {
                int cardCount = CardsToAdd[cardId];
                // Example: a change of -2 while the inventory holds 1 copy is logged and skipped,
                // so neither the inventory nor the delta changes for that card.
                if (cardCount < 0 && !PlayerInventoryUtility.HasAtLeastOfCard(cardId, -cardCount, inventory.Cards))
                {
                    ChannelLogger.LogDebug("INV", $"Not enough of card {cardId} in local inventory to remove");
                    continue;
                }

                ChannelLogger.LogDebug("INV", $"{(cardCount < 0 ? "Removing" : "Adding")} card {cardId} in local inventory");
                PlayerInventoryUtility.AddCardToInventory(cardId, inventory.Cards, CardsToAdd[cardId]);
                if (UpdateInventoryDelta)
                {
                    PlayerInventoryUtility.AddCardToInventory(cardId, inventoryDelta.Cards, CardsToAdd[cardId]);
                }

                // Whenever the inventory still has an entry for the card after the change, the
                // card is dropped from SeenCardCopies.
                if (inventory.Cards.ContainsKey(cardId))
                {
                    LocalData localData = LocalDataProvider.GetLocalData();
                    localData.SeenCardCopies.Remove(cardId);
                }
            }
            // The stamp and persist happen even if every entry was skipped or every entry was a
            // removal.
            LocalDataProvider.GetLocalData().LastReceivedNewCards = System.DateTime.UtcNow;
            LocalDataProvider.PersistLocalData();

            LocalPlayerInventoryPersister.Write(inventory);
            if (UpdateInventoryDelta)
            {
                LocalPlayerInventoryDeltaPersister.Write(inventoryDelta);
            }

            PlayerInventoryModifiedSignal.Dispatch();
        }
    }
}
