/*
 * Tracks unopened booster packs held in two places: the persisted local data and the local player
 * inventory. Queries combine both lists, while AddLocalUnopenedPacks adds only to local data and
 * persists it. MarkAllPacksAsOpened dispatches PackOpenedSignal for every pack in each list, then
 * empties both lists and saves each store in its own way.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.PackOpening;

namespace BravoNor.Purchasing
{
    public class UnopenedPacksService
    {
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public PackOpenedSignal PackOpenedSignal { private get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { private get; set; }

        [Inject]
        public ClearAllUnopenedPacksOnServerSignal ClearAllUnopenedPacksOnServerSignal { private get; set; }


        public virtual bool HasPacksToOpen()
        {
            // Returns true when either list holds at least one pack.
            return LocalDataProvider.GetLocalData().UnopenedBoosterPacks.Count > 0 || PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks.Count > 0;
        }

        /// <summary>
        /// Inventory packs come first in the returned list, followed by local packs; the result is
        /// a new list.
        /// </summary>
        public virtual List<UnopenedBoosterPack> GetPacksToOpen()
        {
            var packs = new List<UnopenedBoosterPack>();
            packs.AddRange(PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks);
            packs.AddRange(LocalDataProvider.GetLocalData().UnopenedBoosterPacks);
            return packs;
        }

        public virtual void AddLocalUnopenedPacks(List<UnopenedBoosterPack> unopenedPacks)
        {
            LocalDataProvider.GetLocalData().UnopenedBoosterPacks.AddRange(unopenedPacks);
            LocalDataProvider.PersistLocalData();
        }

        public virtual void MarkAllPacksAsOpened()
        {
            MarkLocalPacksOpened();
            MarkPlayerInventoryPacksOpened();
        }

        private void MarkLocalPacksOpened()
        {
            if (LocalDataProvider.GetLocalData().UnopenedBoosterPacks.Count == 0)
            {
                return;
            }
            // Iterates over a copy, so a listener that changes the list while handling the signal
            // does not break the loop.
            foreach (var pack in LocalDataProvider.GetLocalData().UnopenedBoosterPacks.ToArray())
            {
                PackOpenedSignal.Dispatch(pack);
            }
            // The list is cleared only after every signal has been sent, and then persisted.
            LocalDataProvider.GetLocalData().UnopenedBoosterPacks.Clear();
            LocalDataProvider.PersistLocalData();
        }

        private void MarkPlayerInventoryPacksOpened()
        {
            // An empty inventory list skips the dirty mark and both signals, so no server clear is
            // requested.
            if (PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks.Count == 0)
            {
                return;
            }

            foreach (var pack in PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks.ToArray())
            {
                PackOpenedSignal.Dispatch(pack);
            }
            PlayerInventoryHolder.GetLocalPlayerInventory().UnopenedBoosterPacks.Clear();
            // After clearing, the inventory is marked dirty, listeners are told it changed, and
            // the server-side clear signal is dispatched.
            PlayerInventoryHolder.MarkDirty(true);
            PlayerInventoryModifiedSignal.Dispatch();
            ClearAllUnopenedPacksOnServerSignal.Dispatch();
        }
    }
}
