

/*
 * Data-bag record that marks the combat phase start by its type alone.
 */
namespace BravoNor.Engine.Records
{
    public class CombatPhaseStartRecord : DataBagRecord
    {
        public CombatPhaseStartRecord()
        {
            RecordType = RecordType.CombatStart;
        }
    }
}
