using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.HeroSelect
{
    /// <summary>
    /// Orders card ids for the deck list: non-powers first, then unseen before seen, superpowers of
    /// the selected hero, display sun cost ascending, then id.
    /// </summary>
    public class HeroSelectScreenDeckSorter : IComparer<int>
    {   
        public LocalData LocalData;
        public CardDataProvider CardDataProvider;

        public HeroConfig SelectedHeroConfig;

        public int Compare(int cardA, int cardB)
        {   
            CardData cardDataA = CardDataProvider.GetCardData(cardA);
            CardData cardDataB = CardDataProvider.GetCardData(cardB);

            if (cardDataA.IsPower != cardDataB.IsPower)
            {
                // Power cards sort after non-power cards.
                return cardDataB.IsPower ? -1 : 1;
            }

            // Players like to know what cards have been played.
            // Put unplayed cards above playted.
            bool aNeedsColor = !LocalData.SeenCards.Contains(cardA);
            bool bNeedsColor = !LocalData.SeenCards.Contains(cardB);
            if (aNeedsColor != bNeedsColor)
            {
                return aNeedsColor ? -1 : 1;
            }

            // Superpowers should be put above other cards at similar sun costs.
            // During draft a superpower card is handled differently 
            // and will be their superpower (one of the 3), instead of the Superpower color.
            if (SelectedHeroConfig != null)
            {
                bool aIsSuperpower = SelectedHeroConfig.SuperpowerCardIds.Contains(cardA);
                bool bIsSuperpower = SelectedHeroConfig.SuperpowerCardIds.Contains(cardB);

                if (aIsSuperpower != bIsSuperpower)
                {
                    return aIsSuperpower ? -1 : 1;
                }
            }
            
            int aCost = cardDataA.DisplaySunCost;
            int bCost = cardDataB.DisplaySunCost;

            if (aCost != bCost)
            {
                return aCost.CompareTo(bCost);
            }

            // Use id to sort if attributes are the same.
            return cardA.CompareTo(cardB);
        }
    }
}
