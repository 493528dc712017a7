/*
 * Record with plain fields saying a turn has finished starting, with the turn number in its debug
 * text; the number goes back to 0 when the record returns to the pool.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Records
{
    public class TurnStartCompleteRecord : Record, Poolable
    {
        public int TurnCount = 0;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TurnCount = 0;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            return string.Format( "Completed starting turn {0}", TurnCount );
        }
    }
}
