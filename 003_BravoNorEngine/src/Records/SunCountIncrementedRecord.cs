/*
 * Record with plain fields for a player's sun count raised by an amount to a new total.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class SunCountIncrementedRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Incremented entity {0} sun count by {1} up to {2}";

        public int AmountIncremented = 0;
        public int TotalSun = 0;
        public int PlayerId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            AmountIncremented = 0;
            PlayerId = -1;
            TotalSun = 0;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            // The player id fills the first slot, so an increment of 2 that reaches 5 prints
            // "Incremented entity <player> sun count by 2 up to 5".
            return string.Format( DESCRIPTION, entityFormatter.Convert( PlayerId ), AmountIncremented, TotalSun );
        }
    }
}
