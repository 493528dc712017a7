/*
 * Stores the pending inventory delta through the identity-based persister under the file name
 * PlayerInventoryDelta.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Inventory
{
    public class LocalPlayerInventoryDeltaPersister : AbstractIdentityBasedPersister<PlayerInventory>
    {
        protected override string GetFileName() { return "PlayerInventoryDelta"; }
    }
}
