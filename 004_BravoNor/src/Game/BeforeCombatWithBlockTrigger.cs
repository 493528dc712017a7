/*
 * Fires once, on a CombatEnd record, if a block record appears later in history before the next
 * lane-combat end record.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class BeforeCombatWithBlockTrigger : GameEventTrigger
    {
		private bool HasTriggered;

		[Inject]
		public HistoryProcessorModel HistoryProcessorModel { private get; set; }

		[Inject]
		public BravoNor.Engine.History History { private get; set; }

		public bool IsInterestedInThis(RecordType recordType)
		{
			return recordType == RecordType.CombatEnd;
		}

		public bool ShouldTrigger(DataBagRecord record)
		{
			return !HasTriggered && IsLaneCombatWithABlock();
		}

		/// <summary>
		/// Scans forward from the entry after the current history position: a BlockRecord seen
		/// first gives true, while a LaneCombatEndRecord seen first, or reaching the end of the
		/// records, gives false.
		/// </summary>
		private bool IsLaneCombatWithABlock()
		{
			System.Collections.Generic.IList<BravoNor.Engine.Record> records = History.GetRecords();
			for (int i = HistoryProcessorModel.CurrentPositionInHistory + 1; i < records.Count; i++)
			{
				if (records[i] is BlockRecord)
				{
					return true;
				}
				if (records[i] is LaneCombatEndRecord)
				{
					return false;
				}
			}
			return false;
		}

		public void HandleWasTriggered()
		{
			HasTriggered = true;
		}
	}
}
