/*
 * A signal with an int and a CraftTransactionType payload. It declares no members of its own.
 */
using BravoNor.Core.Data;

namespace BravoNor.Inventory
{
    public class ProgressCraftingQuestSignal : strange.extensions.signal.impl.Signal<int, CraftTransactionType>
    {
    }
}
