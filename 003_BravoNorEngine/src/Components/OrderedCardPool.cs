using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    // A component that marks an entity as a deck, which should contain cards that can be drawn.
    public class OrderedCardPool : Component
    {
        // Contains the card entity ids in order from top to bottom.
        // List instead of stack because stacks don't allow us to reference things in the middle
        public readonly List<int> CardIds = new List<int>();

        /// <summary>
        /// Looks at the top card without removing it; gives -1 when the pool is empty.
        /// </summary>
        public int GetNextCard()
        {
            if ( CardIds.Count > 0 )
            {
                return CardIds[ 0 ];
            }

            return -1;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardIds.Clear();
        }

        /// <summary>
        /// Cleared before appending so the copy keeps the source's top-to-bottom order exactly.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            CardIds.Clear();

            CardIds.AddRange( ( (OrderedCardPool) source ).CardIds );
        }
    }
}
