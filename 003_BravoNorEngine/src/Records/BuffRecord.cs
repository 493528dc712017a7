/*
 * Keeps health and attack deltas and a buff duration in the record's keyed data. BuffDuration
 * passes EffectDuration.Permanent to GetValue as the fallback value.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Records
{
	public class BuffRecord : EffectRecord
	{
		public BuffRecord()
		{
			RecordType = RecordType.Buff;
		}

		public int HealthDelta
		{
			get => GetInt( RecordKey.HealthDelta );
			set => SetValue( RecordKey.HealthDelta, value );
		}

		public int AttackDelta
		{
			get => GetInt( RecordKey.AttackDelta );
			set => SetValue( RecordKey.AttackDelta, value );
		}

		public EffectDuration BuffDuration
		{
			get => GetValue( RecordKey.BuffDuration, EffectDuration.Permanent );
			set => SetValue( RecordKey.BuffDuration, value );
		}
	}
}
