/*
 * Stores an inventory through the identity-based persister under the file name
 * PlayerInventorySyncInProgress.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Inventory
{
    public class LocalPlayerInventorySyncPersister : AbstractIdentityBasedPersister<PlayerInventory>
    {
        protected override string GetFileName() { return "PlayerInventorySyncInProgress"; }
    }
}
