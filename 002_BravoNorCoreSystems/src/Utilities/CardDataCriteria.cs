/*
 * Filters card data. A card matches only if its tag list exists and contains Subset, and, when
 * MustBeAquatic is set, only if the card is also aquatic.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public struct CardDataCriteria
    {
        public string Subset;
        public bool MustBeAquatic;

        public bool Matches(CardData card)
        {
            if (card.Tags == null ||
                !card.Tags.Contains(Subset))
            {
                return false;
            }

            if (MustBeAquatic && !card.IsAquatic)
            {
                return false;
            }

            return true;
        }
    }
}
