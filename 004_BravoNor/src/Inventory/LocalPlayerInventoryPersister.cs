/*
 * Stores the full local player inventory through the identity-based persister under the file name
 * PlayerInventory.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Inventory
{
    public class LocalPlayerInventoryPersister : AbstractIdentityBasedPersister<PlayerInventory>
    {
        protected override string GetFileName() { return "PlayerInventory"; }
    }
}
