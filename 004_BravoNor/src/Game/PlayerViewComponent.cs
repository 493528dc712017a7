/*
 * Scene-side view of one player that the rest of the game reaches through its target and view
 * interfaces. PlayerDataAssigner fills in HeroView, SunView, LifeViewComponent and HandView and
 * then calls SetData, which records PlayerId. Most methods only forward to those views, so they
 * must run after that setup. Its own logic builds effect animations for damage, healing, blocking,
 * sun and granted abilities. It also tracks a charge meter: values queued with SetNextMeterValue
 * are consumed one per damage animation and compared with PreviousMeterValue to size each meter
 * change.
 */
using UnityEngine;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine;
using BravoNor.Core.Utilities;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class PlayerViewComponent : MonoBehaviour, PositionedTarget, AbilityGrantableTarget, HealthTarget, PlayerTarget, PlayerView, TargetableViewObject, ViewObject
    {
        #region Data structure

        /// <summary>
        /// Read by IsLocal; PlayerDataAssigner matches entities to views by this flag, and
        /// CreateFinalBlow passes it on.
        /// </summary>
        public bool Local;
        public Transform DamagePosition;
        /// <summary>
        /// Anchor transform that the hero view is parented under when it is assigned.
        /// </summary>
        public Transform HeroPosition;

        /// <summary>
        /// Ids used to look up this player's sun, life and hand views; they default to the ally ids
        /// and are read as set in the inspector.
        /// </summary>
        public NonEntityViewId SunViewId = NonEntityViewId.AllySunCounter;
        public NonEntityViewId LifeViewId = NonEntityViewId.AllyLife;
        public NonEntityViewId HandViewId = NonEntityViewId.AllyHand;
        /// <summary>
        /// Assigned at runtime rather than in the inspector; the hero methods below forward here
        /// and fail until it is set.
        /// </summary>
        [HideInInspector]
        public HeroView HeroView;
        [HideInInspector]
        public SunCountView SunView;
        [HideInInspector]
        public LifeViewComponent LifeViewComponent;
        [HideInInspector]
        public HandView HandView;

        /// <summary>
        /// Copied from the player entity by SetData and stamped onto every player animation this
        /// view creates.
        /// </summary>
        private int PlayerId;
        // Used for the diff for chargepopup calculation
        private readonly Queue<int> MeterValueQueue = new Queue<int>();
        /// <summary>
        /// Last meter value an animation was built for; charge deltas and the activate amount are
        /// measured from it.
        /// </summary>
        private int PreviousMeterValue;

        #endregion

        public void SetIdle(IdleType idleType)
        {
            HeroView.SetIdle(idleType);
        }

        public void StopThinking()
        {
            HeroView.StopThinking();
        }

        public void HeadNod()
        {
            HeroView.HeadNod();
        }

        public void Celebrate()
        {
            HeroView.Celebrate();
        }

        public void Whoa()
        {
            HeroView.Whoa();
        }

        public void PrimaryPowerActivate()
        {
            HeroView.PrimaryPowerActivate();
        }

        public void SecondaryPowerActivate()
        {
            HeroView.SecondaryPowerActivate();
        }

        #region HealthTarget implementation

        public int GetPlayerId()
        {
            return PlayerId;
        }

        public Vector3 GetDamagePosition()
        {
            return DamagePosition.position;
        }

        public void SetHealth(int knownHealth)
        {
            LifeViewComponent.SetHealth(knownHealth);
        }

        #endregion

        #region PositionedTarget implementation

        /// <summary>
        /// Returns a lane-based hit point only when the attacker belongs to the other player and at
        /// least one lane is known, preferring the explicit location over the attacker's lane.
        /// Otherwise, including same-side attackers, the fixed DamagePosition is used. Example: a
        /// local player hit by a non-local card, with location null but a known attacker lane, gets
        /// utils.GetDamageTargetPosition(attackerLane, true).
        /// </summary>
        public Vector3 GetTargetPosition(CardView attacker, LaneViewController location, DamageVisualUtility utils)
        {
            var attackerLaneReference = utils.GetLaneViewForCard(attacker);
            var isAttackerLocal = utils.IsAttackerLocal(attacker);
            var isPlayerLocal = IsLocal();

            bool isAttackerFromOpposingPlayer = (isPlayerLocal != isAttackerLocal);
            bool lanesAssociatedWithEntities = ((attackerLaneReference != null) || (null != location));
            bool shouldAttackOwnPlayer = (isAttackerFromOpposingPlayer && lanesAssociatedWithEntities);

            if (shouldAttackOwnPlayer)
            {

                var targetLaneReference = (location ?? attackerLaneReference);
                return utils.GetDamageTargetPosition(targetLaneReference, isPlayerLocal);
            }
            else
            {
                return DamagePosition.position;
            }
        }

        #endregion

        #region PlayerTarget implementation

        public void SetData(Entity playerEntity)
        {
            PlayerId = playerEntity.Id;
            // LifeViewComponent must already be assigned, since the entity is forwarded to it.
            LifeViewComponent.SetData(playerEntity);
        }

        public HeroView GetHeroView()
        {
            return HeroView;
        }

        public LifeView GetLifeView()
        {
            return LifeViewComponent;
        }

        public EffectAnimation CreateTakeDamageAnimation(EffectAnimationFactory factory, int damage, int absoluteHealth, bool skipAvatarAnimation)
        {
            PlayerDamageAnimation anim = factory.CreateEffectAnimation<PlayerDamageAnimation>();
            anim.DamageAmount = damage;
            anim.Hero = HeroView;
            anim.Life = LifeViewComponent;
            anim.PlayerId = PlayerId;
            anim.SkipAvatarAnimation = skipAvatarAnimation;
            // One queued meter value is consumed per damage animation; with an empty queue no
            // meter animation is attached.
            if (MeterValueQueue.Count > 0)
            {
                AddChargeMeterAnimation(factory, anim);
            }

            // At zero or below, the damage animation is wrapped together with a final blow, so
            // callers receive a group instead of the damage animation itself.
            if (absoluteHealth <= 0)
            {
                return CreateFinalBlow(factory, anim);
            }
            else
            {
                return anim;
            }

        }

        private void AddChargeMeterAnimation(EffectAnimationFactory factory, PlayerDamageAnimation anim)
        {
            var meterValue = MeterValueQueue.Dequeue();
            // A value equal to the previous one is consumed without an animation. Otherwise the
            // delta is taken before PreviousMeterValue is updated: a previous value of 20 and a
            // dequeued 45 give a meter animation for 45 with a change of 25, and previous becomes
            // 45.
            if (meterValue != PreviousMeterValue)
            {
                var blockMeterAnimation = CreateChargeMeterAnimation(factory, meterValue);
                anim.BlockMeterAnimation = blockMeterAnimation;
                PreviousMeterValue = meterValue;
            }
        }

        private EffectAnimation CreateFinalBlow(EffectAnimationFactory factory, EffectAnimation takeDamageAnimation)
        {
            // The damage animation is added to the group before the final blow.
            var groupAnimation = factory.CreateEffectAnimation<EffectAnimationGroup>();
            groupAnimation.AddAnimation(takeDamageAnimation);
            var finalBlow = factory.CreateEffectAnimation<FinalBlowEffectAnimation>();
            finalBlow.IsLocalPlayer = IsLocal();
            groupAnimation.AddAnimation(finalBlow);
            return groupAnimation;
        }

        public EffectAnimation CreateHealAnimation(EffectAnimationFactory factory, int healAmount)
        {
            PlayerHealAnimation anim = factory.CreateEffectAnimation<PlayerHealAnimation>();
            anim.PlayerId = PlayerId;
            anim.Hero = HeroView;
            anim.Life = LifeViewComponent;
            anim.HealAmount = healAmount;
            return anim;
        }

        public EffectAnimation CreateAbilityGrantedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
        {
            if (abilityType == GrantableAbilityType.Unhurtable)
            {
                var animation = factory.CreateEffectAnimation<PlayerDamageImmunityGrantedAnimation>();
                animation.Hero = HeroView;
                return animation;
            }

            // Any other ability type yields a NullEffectAnimation, so callers always get an
            // animation object back.
            return factory.CreateEffectAnimation<NullEffectAnimation>();
        }

        public EffectAnimation CreateAbilityRemovedAnimation(EffectAnimationFactory factory, GrantableAbilityType abilityType)
        {
            if (abilityType == GrantableAbilityType.Unhurtable)
            {
                var animation = factory.CreateEffectAnimation<PlayerDamageImmunityRemovedAnimation>();
                animation.Hero = HeroView;
                return animation;
            }

            // Same fallback as for granted abilities: a NullEffectAnimation for any type other
            // than Unhurtable.
            return factory.CreateEffectAnimation<NullEffectAnimation>();
        }

        public EffectAnimation CreateBlockAnimation(EffectAnimationFactory factory, int blocksRemaining)
        {
            PlayerBlockAnimation anim = factory.CreateEffectAnimation<PlayerBlockAnimation>();
            anim.PlayerId = PlayerId;
            anim.Life = LifeViewComponent;
            anim.Hero = HeroView;
            anim.BlocksRemaining = blocksRemaining;
            // The meter activation is sized from the current PreviousMeterValue, which this method
            // leaves unchanged; ResetBlockMeterStateForNextAnimation is how callers move it.
            var blockMeterAnimation = CreateActivateMeterAnimation(factory);
            anim.BlockMeterAnimation = blockMeterAnimation;
            return anim;
        }

        public void ResetBlockMeterStateForNextAnimation(int meterValue)
        {
            // Overwrites the baseline without touching the queue, so the next charge delta is
            // measured from this value.
            PreviousMeterValue = meterValue;
        }

        /// <summary>
        /// The three sun animations forward to SunView and need it assigned first.
        /// </summary>
        public EffectAnimation CreateGainSunAnimation(EffectAnimationFactory factory, int amountGained, int availableSun)
        {
            return SunView.CreateSetAvailableSunAnimation(factory, amountGained, availableSun);
        }

        public EffectAnimation CreateResetSunAnimation(EffectAnimationFactory factory, int availableSun)
        {
            return SunView.CreateResetAvailableSunAnimation(factory, availableSun);
        }

        public EffectAnimation CreateDeductSunAnimation(EffectAnimationFactory factory, DebuffInfo info)
        {
            return SunView.CreateDeductSunAnimation(factory, info);
        }

        #endregion

        public void SetNextMeterValue(int meterValue)
        {
            // Values are queued in call order and consumed first-in, first-out by
            // CreateTakeDamageAnimation.
            MeterValueQueue.Enqueue(meterValue);
        }

        public EffectAnimation CreateChargeMeterAnimation(EffectAnimationFactory factory, int meterValue)
        {
            // The change passed is meterValue minus PreviousMeterValue; this method does not
            // update the baseline itself.
            return LifeViewComponent.CreateChargeMeterAnimation(factory,
                                                                meterValue,
                                                                meterValue - PreviousMeterValue);
        }

        public EffectAnimation CreateActivateMeterAnimation(EffectAnimationFactory factory)
        {
            // Passes the distance from PreviousMeterValue up to 100, e.g. 70 gives 30.
            return LifeViewComponent.CreateActivateMeterAnimation(factory, 100 - PreviousMeterValue);
        }

        public void HandleLose()
        {
            HeroView.HandleLose();
        }

        public void HandleWin()
        {
            HeroView.HandleWin();
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }
        public bool IsLocal()
        {
            return Local;
        }
        public bool Overlaps(Vector2 point)
        {
            // Hit-testing and targeting use the hero view's area, not this component's own object.
            return HeroView.Overlaps(point);
        }

        public bool HandleCardHover(Vector2 cardPosition)
        {
            return HeroView.HandleCardHover(cardPosition);
        }

        public void SetTargetState(TargetState state)
        {
            HeroView.SetTargetState(state);
        }

        public EntityGestureData CreateGestureData(Vector2 position)
        {
            return HeroView.CreateGestureData(position);
        }
    }
}
