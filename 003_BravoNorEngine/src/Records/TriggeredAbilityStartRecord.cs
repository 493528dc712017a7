

/*
 * Data-bag record that marks the start of a triggered ability, with no fields.
 */
namespace BravoNor.Engine.Records
{
    public class TriggeredAbilityStartRecord : DataBagRecord
    {
        public TriggeredAbilityStartRecord()
        {
            RecordType = RecordType.TriggeredAbilityStart;
        }
    }
}
