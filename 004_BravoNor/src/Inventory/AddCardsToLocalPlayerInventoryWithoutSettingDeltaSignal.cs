/*
 * Signal and command pair for changing local card counts without the delta; the command reuses
 * every base step with UpdateInventoryDelta returning false.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
    public class AddCardsToLocalPlayerInventoryWithoutSettingDeltaSignal : Signal<Dictionary<int, int>>
    {
    }

    public class AddCardsToLocalPlayerInventoryWithoutSettingDeltaCommand : AddCardsToLocalPlayerInventoryCommand
    {
        protected override bool UpdateInventoryDelta
        {
            get { return false; }
        }
    }
}
