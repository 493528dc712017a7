/*
 * Signal carrying a map from card id to count change.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class AddCardsToLocalPlayerInventorySignal : Signal<Dictionary<int, int>>
    {
    }
}
