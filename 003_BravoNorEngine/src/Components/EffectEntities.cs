/*
 * Holds a list of entity ids; reset empties it and deep copy clears then appends the source's ids,
 * giving the copy its own list with equal contents.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class EffectEntities : Component
    {
        public readonly List<int> EntityIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            EntityIds.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            EntityIds.Clear();

            EntityIds.AddRange( ( (EffectEntities) source ).EntityIds );
        }
    }
}
