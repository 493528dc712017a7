

/*
 * Effect record that marks the start of the plant main phase, with the inherited ids only.
 */
namespace BravoNor.Engine.Records
{
    public class PlantMainPhaseStartRecord : EffectRecord
    {
        public PlantMainPhaseStartRecord( )
        {
            RecordType = RecordType.PlantMainPhaseStart;
        }
    }
}
