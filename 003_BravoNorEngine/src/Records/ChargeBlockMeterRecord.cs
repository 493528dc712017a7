/*
 * Records a block meter charge as a player id and a meter value, each read and written in the
 * record's keyed data under its own key.
 */
namespace BravoNor.Engine.Records
{
	public class ChargeBlockMeterRecord : EffectRecord
	{
		public ChargeBlockMeterRecord()
		{
			RecordType = RecordType.ChargeBlockMeterRecord;
		}

		public int PlayerId
		{
			get => GetEntityId( RecordKey.PlayerId );
			set => SetValue( RecordKey.PlayerId, value );
		}

		public int BlockMeterValue
		{
			get => GetEntityId( RecordKey.BlockMeterValue );
			set => SetValue( RecordKey.BlockMeterValue, value );
		}
	}
}
