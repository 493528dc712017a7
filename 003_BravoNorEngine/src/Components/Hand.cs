/*
 * Holds card ids plus a card limit; reset empties the list and zeroes the limit, and deep copy
 * takes both.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class Hand : Component
    {
        public readonly List<int> CardIds = new List<int>();
        public int MaxCards;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardIds.Clear();
            MaxCards = 0;
        }

        /// <summary>
        /// Strictly less: with 3 ids and MaxCards 3 it returns false, and after reset (MaxCards 0)
        /// it is always false.
        /// </summary>
        public bool ContainsLessThanMaximum()
        {
            return CardIds.Count < MaxCards;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            MaxCards = ( (Hand) source ).MaxCards;
            CardIds.Clear();
            CardIds.AddRange( ( (Hand) source ).CardIds );
        }
    }
}
