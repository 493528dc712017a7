

/*
 * Effect record of a destroyed card, named only through the inherited ids.
 */
namespace BravoNor.Engine.Records
{
    public class DestroyCardRecord : EffectRecord
    {
        public DestroyCardRecord()
        {
            RecordType = RecordType.Destroy;
        }
    }
}
