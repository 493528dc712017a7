/*
 * Record with plain fields for combat ending in one lane; the lane id goes back to -1 when the
 * record returns to the pool.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    [System.Serializable]
    public class LaneCombatEndRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Lane Combat Ended in Lane {0}";

        public int LaneId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            LaneId = -1;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            return string.Format( DESCRIPTION, entityFormatter.Convert( LaneId ) );
        }

        /// <summary>
        /// Returns ToString() rather than the debug description, so its output depends on that
        /// method and not on DESCRIPTION.
        /// </summary>
        public virtual string Serialize()
        {
            return ToString();
        }
    }
}
