/*
 * Reuses the inventory holder to keep inventory changes that have not yet been synced. It saves
 * the delta whenever it is cleared and reports whether anything is pending.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
    public class PlayerInventoryDeltaHolderImpl : PlayerInventoryHolderImpl, PlayerInventoryDeltaHolder
    {
        [Inject] public LocalPlayerInventoryDeltaPersister DeltaPersister { private get; set; }

        public override void ClearLocalPlayerInventory() 
        {
            base.ClearLocalPlayerInventory();
            // Writing the new empty delta keeps the saved copy in step with memory, so a reload
            // does not bring back cleared changes.
            DeltaPersister.Write(GetLocalPlayerInventory());
        }

        public virtual bool NeedsSync()
        {
            if(!HasLocalPlayerInventory())
            {
                return false;
            }

            PlayerInventory delta = GetLocalPlayerInventory();
            // Any card or hero entry, or any nonzero silver counter, counts as pending; for
            // example, a delta holding only SilverSpent 100 returns true.
            return delta.Cards.Count > 0 || delta.Heroes.Count > 0 ||
                                  delta.SilverAcquired != 0 || delta.SilverSpent != 0;
        }
    }
}
