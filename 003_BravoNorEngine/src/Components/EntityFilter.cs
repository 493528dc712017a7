/*
 * Owns one EntityQuery: reset returns it to the InstanceManager and nulls it, while deep copy
 * builds a separate query rather than sharing the source's; both are virtual so subclasses extend
 * them.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class EntityFilter : Component
    {
        public EntityQuery Query;

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            if ( Query == null )
            {
                return;
            }
            instanceManager.Return( Query );
            Query = null;
        }

        public virtual void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Query = null;
            if ( ( (EntityFilter) source ).Query != null )
            {
                // Acquiring by the runtime type keeps the concrete query subclass for its
                // DeepCopyFrom.
                EntityQuery query = (EntityQuery) instanceManager.Acquire(
                    ( (EntityFilter) source ).Query.GetType() );
                query.DeepCopyFrom( ( (EntityFilter) source ).Query, instanceManager );
                Query = query;
            }
        }
    }
}
