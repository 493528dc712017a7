

/*
 * Data-bag record that marks the start of the draw-hand phase, with no fields.
 */
namespace BravoNor.Engine.Records
{
    public class DrawHandPhaseStartRecord : DataBagRecord
    {
        public DrawHandPhaseStartRecord()
        {
            RecordType = RecordType.DrawHandPhaseStart;
        }
    }
}
