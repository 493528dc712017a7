

/*
 * Data-bag record that marks the end of the draw-hand phase, with no fields.
 */
namespace BravoNor.Engine.Records
{
    public class DrawHandPhaseEndRecord : DataBagRecord
    {
        public DrawHandPhaseEndRecord()
        {
            RecordType = RecordType.DrawHandPhaseEnd;
        }
    }
}
