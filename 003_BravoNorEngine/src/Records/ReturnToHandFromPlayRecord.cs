

/*
 * Effect record of a card returned from play to its owner's hand.
 */
namespace BravoNor.Engine.Records
{
    public class ReturnToHandFromPlayRecord : EffectRecord
    {
        public ReturnToHandFromPlayRecord()
        {
            RecordType = RecordType.ReturnToHandFromPlay;
        }
    }
}
