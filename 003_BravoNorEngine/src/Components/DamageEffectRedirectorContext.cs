/*
 * Snapshots a DamageEffect so it can be replayed as a RedirectedDamageEffect: FromOriginalEffect
 * captures data, source, lane and particle flag, and ToRedirectedEffect writes them into the new
 * effect. DamageEffectRedirectorDescriptor reads this component from the effect entity when it
 * builds the redirected effect.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class DamageEffectRedirectorContext : Component, Poolable, DeepCopyable
    {
        /// <summary>
        /// Readonly, so its contents are filled with CopyFrom and the instance is never swapped for
        /// the original effect's Data.
        /// </summary>
        public readonly EffectData Data = new EffectData();
        public int SourceId = -1;
        public int LaneId = -1;
        public bool ShowParticleEffect = true;

        public virtual void FromOriginalEffect(DamageEffect effect)
        {
            Data.CopyFrom(effect.Data);
            SourceId = effect.SourceId;
            LaneId = effect.LaneId;
            ShowParticleEffect = effect.ShowParticleEffect;
        }

        public virtual void ToRedirectedEffect(RedirectedDamageEffect effect)
        {
            // The original effect's SourceId reaches the redirected effect as OriginalSource.
            effect.OriginalSource = SourceId;
            effect.Data.CopyFrom(Data);
            effect.LaneId = LaneId;
            effect.ShowParticleEffect = ShowParticleEffect;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Resets match the field initializers (-1 ids, particles on), so pooled and new
            // instances start alike.
            Data.Clear();
            SourceId = -1;
            LaneId = -1;
            ShowParticleEffect = true;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var context = (DamageEffectRedirectorContext)source;
            Data.CopyFrom(context.Data);
            SourceId = context.SourceId;
            LaneId = context.LaneId;
            ShowParticleEffect = context.ShowParticleEffect;
        }
    }
}
