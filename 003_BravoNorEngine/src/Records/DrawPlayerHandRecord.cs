

/*
 * Data-bag record of type DrawPlayerHand that has no fields of its own.
 */
namespace BravoNor.Engine.Records
{
    public class DrawPlayerHandRecord : DataBagRecord
    {
        public DrawPlayerHandRecord()
        {
            RecordType = RecordType.DrawPlayerHand;
        }
    }
}
