/*
 * Signal carrying the list of hero ids to add to the local inventory.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class AddHeroesToLocalPlayerInventorySignal : Signal<List<string>>
    {
    }
}
