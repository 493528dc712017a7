/*
 * Holds the local player's inventory, which can be absent, set, read or cleared, alongside a dirty
 * flag that callers set and check.
 */
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Inventory
{
    public interface PlayerInventoryHolder
    {
        bool HasLocalPlayerInventory();

        PlayerInventory GetLocalPlayerInventory();

        void SetLocalPlayerInventory(PlayerInventory inventory);

        void ClearLocalPlayerInventory();

        bool IsDirty();

        void MarkDirty(bool dirty);
    }
}
