/*
 * Record with plain fields for an entity whose health modifiers expired, with the resulting change
 * in health and a debug description.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class HealthBuffExpirationRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Entity {0} had health modifiers expire, changing its health by {1}";

        public int EntityId = -1;
        public int HealthDelta = 0;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            EntityId = -1;
            HealthDelta = 0;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            // Only the entity id goes through the formatter; the delta prints as a plain signed
            // number, for example -2.
            return string.Format( DESCRIPTION, entityFormatter.Convert( EntityId ), HealthDelta );
        }
    }
}
