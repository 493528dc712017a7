/*
 * Fires on records of the configured type while the history processor is on the configured turn;
 * with no one-shot flag it fires on every such record during that turn.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class TurnEventTrigger : GameEventTrigger
	{
		public RecordType RecordType;
		public int TurnNumber;

		[Inject]
		public HistoryProcessorModel Model { private get; set; }

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == this.RecordType;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			return Model.CurrentTurnInHistory == TurnNumber;
		}

		public void HandleWasTriggered()
		{
		}
	}
}
