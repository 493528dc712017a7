/*
 * Holds full Entity objects rather than ids and owns them: on pool return each one is handed back
 * to the InstanceManager before the list is cleared. Deep copy is refused outright with an
 * exception.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class EffectEntitiesDescriptor : Component
    {
        public readonly List<Entity> Entities = new List<Entity>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Returning must come before Clear; after Clear the list no longer holds the entities
            // to return.
            foreach ( Entity entity in Entities )
            {
                instanceManager.Return( entity );
            }
            Entities.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            const string message = "EffectEntitiesDescriptor should not exist in the EntityModel, "
                + "and should never be deep-copied. It exists only in card .json definition files, and "
                + "is removed on deserialization.";

            throw new NotImplementedException( message );
        }
    }
}
