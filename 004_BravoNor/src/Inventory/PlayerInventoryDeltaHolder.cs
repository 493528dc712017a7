/*
 * An inventory holder that also reports whether it needs syncing.
 */
using BravoNor.Engine;

namespace BravoNor.Inventory
{
    public interface PlayerInventoryDeltaHolder : PlayerInventoryHolder
    {
        bool NeedsSync();
    }
}
