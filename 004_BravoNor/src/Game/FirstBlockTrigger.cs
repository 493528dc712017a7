using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    /// <summary>
    /// Fires once, on the first block record.
    /// </summary>
    public class FirstBlockTrigger : GameEventTrigger
    {
		private bool HasTriggered;

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == RecordType.Block;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			return !HasTriggered;
		}

		public void HandleWasTriggered()
		{
			HasTriggered = true;
		}
	}
}
