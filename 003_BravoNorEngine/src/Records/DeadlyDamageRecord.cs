

/*
 * Data-bag record of type DeadlyDamage that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class DeadlyDamageRecord : DataBagRecord
    {
        public DeadlyDamageRecord()
        {
            RecordType = RecordType.DeadlyDamage;
        }
    }
}
