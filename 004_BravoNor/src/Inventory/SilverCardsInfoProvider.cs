/*
 * Counts of silver cards owned, remaining and still to acquire, a check for having enough, and the
 * full id set.
 */
using System.Collections.Generic;

namespace BravoNor.Inventory
{
    public interface SilverCardsInfoProvider
    {
        int GetSilverCardsOwnedCount();

        int GetSilverCardsRemainingCount();

        bool HasEnoughSilverAlready();

        int GetSilverStillToAcquireAmount();
            
        HashSet<int> GetAllSilverCardIds();
    }
}
