/*
 * A trigger that fires on every record whose type equals the RecordType field, as often as such
 * records arrive, never latching.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class AllInstancesOfRecordTrigger : GameEventTrigger
    {
		public RecordType RecordType;

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == this.RecordType;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			return true;
		}

		public void HandleWasTriggered()
		{
		}
	}
}
