/*
 * Appends one DamageRecord to the given history, copying ids, lane, group and display flags from
 * the damage effect. The damage amount and the target health are not taken from the effect; the
 * caller supplies them.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems.Utilities
{
    public class DamageRecorder
    {
        public static void RecordDamage(History history, DamageEffect effect, int damageAmount, int targetHealth)
        {
            DamageRecord record = history.AddRecord<DamageRecord>();
            record.TargetId = effect.TargetId;
            record.SourceId = effect.SourceId;
            record.EffectEntityId = effect.EffectEntityId;
            record.AbsoluteHealth = targetHealth;
            record.DamageAmount = damageAmount;
            record.EffectGroupId = effect.EffectGroupId;
            record.LaneId = effect.LaneId;
            record.ShowParticleEffect = effect.ShowParticleEffect;
            record.WillKillHero = effect.WillKillHero;
        }
    }
}
