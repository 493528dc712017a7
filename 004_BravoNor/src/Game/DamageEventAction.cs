/*
 * Damage reaction. A positive DamageAmount builds a take-damage animation on the HealthTarget
 * view, and zero or a negative amount returns a NullEffectAnimation. The particle override always
 * reports DamageAmount to the sound system first. When ShowParticleEffect is false, it marks the
 * action activated and returns an empty animation, so the container counts it as fired.
 */
using UnityEngine;
using BravoNor.Common;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class DamageEventAction : VisualEffectEventAction
    {
        public int DamageAmount;
        public int AbsoluteHealth;
        /// <summary>
        /// The factory shown never sets this field.
        /// </summary>
        public bool SkipAvatarAnimation;
        /// <summary>
        /// Defaults to true, but the factory always overwrites it with the record's
        /// ShowParticleEffect.
        /// </summary>
        public bool ShowParticleEffect = true;

        [Inject]
        public SoundManagerInterface SoundManager
        {
            protected get;
            set;
        }

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            if (DamageAmount > 0)
            {
                var damagedObject = EntityViewMapper.GetViewObject<HealthTarget>(TargetIds[0]);
                return damagedObject.CreateTakeDamageAnimation(AnimationFactory, DamageAmount, AbsoluteHealth, SkipAvatarAnimation);
            }
            else
            {
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }
        }

        public override EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType)
        {
            SoundManager.GlobalStatUpdate(AudioRTPCList.DAMAGEACTIONSTARTEDRTPC, DamageAmount);

            if (!ShowParticleEffect)
            {
                HasBeenActivated = true;
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }
            return base.RetrieveFactoryAndCreateParticle(eventType);
        }
    }
}
