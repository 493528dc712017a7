/*
 * Record with plain fields for sun deducted from a player for a card, with a debug description.
 */
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Records
{
    public class SunCostDeductedRecord : Record, Poolable
    {
        private const string DESCRIPTION = "Deducted {0} sun from player {1}";

        public int SunAmountDeducted = 0;
        public int PlayerId = -1;
        /// <summary>
        /// This flag is left out of the description and can only be read from the field.
        /// </summary>
        public bool IsForFacedownCard = false;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            SunAmountDeducted = 0;
            PlayerId = -1;
            IsForFacedownCard = false;
        }

        public string ToDebugString()
        {
            return ToDebugString( DefaultEntityStringFormatter.Instance );
        }

        public string ToDebugString(EntityStringFormatter entityFormatter)
        {
            // The amount comes first, then the converted player id, so a deduction of 3 prints
            // "Deducted 3 sun from player <player>".
            return string.Format( DESCRIPTION, SunAmountDeducted, entityFormatter.Convert( PlayerId ) );
        }
    }
}
