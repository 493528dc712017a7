/*
 * Records a card moving between lanes as the current lane id, the previous lane id and its order
 * within the lane, all stored in keyed data.
 */
namespace BravoNor.Engine.Records
{
	public class CardMoveRecord : EffectRecord
	{
		public CardMoveRecord()
		{
			RecordType = RecordType.CardMove;
		}

		public int LaneId
		{
			get => GetEntityId( RecordKey.LaneId );
			set => SetValue( RecordKey.LaneId, value );
		}

		public int OldLaneId
		{
			get => GetEntityId( RecordKey.OldLaneId );
			set => SetValue( RecordKey.OldLaneId, value );
		}

		public int OrderInLane
		{
			get => GetInt( RecordKey.OrderInLane );
			set => SetValue( RecordKey.OrderInLane, value );
		}
	}
}
