/*
 * Holds a turn number, a faction given as a System.Type, and a card id to draw, with -1 and null
 * as the unset values at construction and after pooling.
 */
using System;

namespace BravoNor.Engine.Components
{
    public class ForcedSuperblock : Component, Poolable, DeepCopyable
    {
        public int TurnNumber = -1;
        /// <summary>
        /// A System.Type, not an enum value, so the faction is identified by a class.
        /// </summary>
        public Type FactionType;
        public int CardToDrawId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TurnNumber = -1;
            FactionType = null;
            CardToDrawId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            TurnNumber = ((ForcedSuperblock)source).TurnNumber;
            FactionType = ((ForcedSuperblock)source).FactionType;
            CardToDrawId = ((ForcedSuperblock)source).CardToDrawId;
        }
    }
}
