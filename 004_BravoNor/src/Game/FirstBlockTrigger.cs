using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    /// <summary>
    /// Fires once, on the first in-lane combat record.
    /// </summary>
    public class FirstBlockTrigger : GameEventTrigger
    {
		private bool HasTriggered;

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == RecordType.LaneCombatStart;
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
