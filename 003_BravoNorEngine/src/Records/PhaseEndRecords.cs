/*
 * Declares marker records that carry no data and differ only in the record type their constructors
 * set. Three effect records cover reveal end and choose-target start and end, and one data-bag
 * record covers combat end.
 */
namespace BravoNor.Engine.Records
{
	public class RevealPhaseEndRecord : EffectRecord
	{
		public RevealPhaseEndRecord()
		{
			RecordType = RecordType.RevealPhaseEnd;
		}
	}

	public class ChooseTargetPhaseEndRecord : EffectRecord
	{
		public ChooseTargetPhaseEndRecord()
		{
			RecordType = RecordType.ChooseTargetPhaseEnd;
		}
	}

	public class ChooseTargetPhaseStartRecord : EffectRecord
	{
		public ChooseTargetPhaseStartRecord()
		{
			RecordType = RecordType.ChooseTargetPhaseStart;
		}
	}

	public class CombatPhaseEndRecord : DataBagRecord
	{
		public CombatPhaseEndRecord()
		{
			RecordType = RecordType.CombatEnd;
		}
	}
}
