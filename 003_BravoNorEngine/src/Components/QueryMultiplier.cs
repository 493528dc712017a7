/*
 * Adds an owned EntityQuery to Multiplier: both overrides run the base first, then reset returns
 * the query to the InstanceManager and deep copy builds a separate query of the source's runtime
 * type.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class QueryMultiplier : Multiplier
    {
        public EntityQuery Query;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool( instanceManager );
            if ( Query == null )
            {
                return;
            }
            instanceManager.Return( Query );
            Query = null;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom( source, instanceManager );
            // Clearing first leaves Query null when the source has none.
            Query = null;
            if ( ((QueryMultiplier) source).Query != null )
            {
                EntityQuery query = (EntityQuery) instanceManager.Acquire(
                    ( (QueryMultiplier) source ).Query.GetType() );
                query.DeepCopyFrom( ( (QueryMultiplier) source ).Query, instanceManager );
                Query = query;
            }
        }
    }
}
