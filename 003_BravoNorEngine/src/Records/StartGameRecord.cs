/*
 * Record with no fields for the game starting. Its description ignores the formatter, and
 * returning it to the pool leaves nothing to reset.
 */
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Records
{
    public class StartGameRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Game started";

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            return DESCRIPTION;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }
    }
}
