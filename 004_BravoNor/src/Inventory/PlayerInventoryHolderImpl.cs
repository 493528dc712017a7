/*
 * Keeps one PlayerInventory in memory, plus a dirty flag that says whether it still needs saving.
 * Through the delta subclass, that inventory can instead hold pending changes.
 * HasLocalPlayerInventory lets callers avoid the exception GetLocalPlayerInventory throws when
 * nothing is held. SaveLocalPlayerInventoryCommand reads the dirty flag and then clears it.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Data;


namespace BravoNor.Inventory
{
    public class PlayerInventoryHolderImpl : PlayerInventoryHolder
    {
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        /// <summary>
        /// Null until SetLocalPlayerInventory or ClearLocalPlayerInventory is called; setting null
        /// makes the holder empty again.
        /// </summary>
        private PlayerInventory LocalPlayerInventoryOrDelta;
        /// <summary>
        /// Changed only by MarkDirty; Set and Clear leave it as it was.
        /// </summary>
        private bool IsMarkedDirty;


        public virtual bool HasLocalPlayerInventory()
        {
            ChannelLogger.LogDebug("INV", "[PlayerInventoryHolder] HasLocalPlayerInventory");
            return LocalPlayerInventoryOrDelta != null;
        }

        public virtual PlayerInventory GetLocalPlayerInventory()
        {
            ChannelLogger.LogDebug("INV", "[PlayerInventoryHolder] GetLocalPlayerInventory");
            if(!HasLocalPlayerInventory())
            {
                // A plain Exception with no message; test HasLocalPlayerInventory first to avoid
                // it.
                throw new Exception();
            }

            return LocalPlayerInventoryOrDelta;
        }

        public void DumpInventoryToDebugLog()
        {
            ChannelLogger.LogDebug("INV", "Heroes in inventory:");
            // Reads the field directly, so an inventory must already be held or this fails on a
            // null reference.
            DumpItemsToLog<string>(LocalPlayerInventoryOrDelta.Heroes);

            ChannelLogger.LogDebug("INV", "Cards in inventory:");
            DumpItemsToLog<int>(LocalPlayerInventoryOrDelta.Cards);
        }

        private void DumpItemsToLog<T>(Dictionary<T, int> itemToCountDict)
        {
            int totalCount = 0;
            foreach(KeyValuePair<T, int> pair in itemToCountDict) {
                ChannelLogger.LogDebug("INV", "  " + pair.Key + " : " + pair.Value);
                // Sums the counts, not the entries: cards {7:2, 9:1} log a total of 3.
                totalCount += pair.Value;
            }

            ChannelLogger.LogDebug("INV", " Total count: " + totalCount);
        }

        public virtual void SetLocalPlayerInventory(PlayerInventory inventory)
        {
            ChannelLogger.LogDebug("INV", "[PlayerInventoryHolder] SetLocalPlayerInventory");
            LocalPlayerInventoryOrDelta = inventory;
        }

        public virtual void ClearLocalPlayerInventory() 
        {
            ChannelLogger.LogDebug("INV", "[PlayerInventoryHolder] ClearLocalPlayerInventory");
            // Replaces the inventory with an empty one rather than null, so
            // HasLocalPlayerInventory stays true after a clear.
            LocalPlayerInventoryOrDelta = new PlayerInventory();
        }

        public bool IsDirty()
        {
            return IsMarkedDirty;
        }

        public void MarkDirty(bool dirty)
        {
            ChannelLogger.LogDebug("INV", "[PlayerInventoryHolder] MarkDirty");
            IsMarkedDirty = dirty;
        }
    }
}
