

/*
 * Effect record of damage dealt, carrying the amount, the health left afterwards, the lane, and
 * two display flags.
 */
namespace BravoNor.Engine.Records
{
    public class DamageRecord : EffectRecord
    {
        public DamageRecord()
        {
            RecordType = RecordType.Damage;
            // The particle flag starts on; without this write GetBool would read false for the
            // absent key.
            ShowParticleEffect = true;
        }

        public int DamageAmount
        {
            get { return GetInt( RecordKey.DamageAmount ); }
            set { SetValue( RecordKey.DamageAmount, value ); }
        }

        public int AbsoluteHealth
        {
            get { return GetInt( RecordKey.AbsoluteHealth ); }
            set { SetValue( RecordKey.AbsoluteHealth, value ); }
        }

        public int LaneId
        {
            get { return GetEntityId( RecordKey.LaneId ); }
            set { SetValue( RecordKey.LaneId, value ); }
        }

        public bool ShowParticleEffect
        {
            get { return GetBool( RecordKey.ShowParticleEffect ); }
            set { SetValue( RecordKey.ShowParticleEffect, value ); }
        }

        public bool WillKillHero
        {
            get { return GetBool( RecordKey.WillKillHero ); }
            set { SetValue( RecordKey.WillKillHero, value ); }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool( instanceManager );
            // The base call clears the whole bag, so the on-by-default particle flag has to be
            // written back afterwards, or a reused record would show no effect.
            ShowParticleEffect = true;
        }
    }
}
