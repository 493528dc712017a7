/*
 * Signal carrying an amount of silver to add to the local inventory.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class AddSilverToLocalPlayerInventorySignal : Signal<int>
    {
    }
}
