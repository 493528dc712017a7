namespace BravoNor.Engine.Records
{
	/// <summary>
	/// Each property reads and writes its value in the record's key bag.
	/// </summary>
	public class BlockRecord : EffectRecord
	{
		public BlockRecord()
		{
			RecordType = RecordType.Block;
		}

		public int DamageAmount
		{
			// The original amount of damage that the block was trying to soak
			get => GetInt( RecordKey.DamageAmount );
			set => SetValue( RecordKey.DamageAmount, value );
		}

		public int BlocksRemaining
		{
			// the number of additional blocks the card had left
			// 0 if last block
			get => GetInt( RecordKey.BlocksRemaining );
			set => SetValue( RecordKey.BlocksRemaining, value );
		}

		public int LaneId
		{
			get => GetEntityId( RecordKey.LaneId );
			set => SetValue( RecordKey.LaneId, value );
		}

		public bool WillKillHero
		{
			// True when the damage from this block would kill the hero.
			get => GetBool( RecordKey.WillKillHero );
			set => SetValue( RecordKey.WillKillHero, value );
		}
	}
}
