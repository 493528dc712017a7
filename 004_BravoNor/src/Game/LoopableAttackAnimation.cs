/*
 * Plays a card's attack as a looping timeline animation, where each loop delivers one damage hit.
 * OnStarted passes the expected loop count and the attack direction to the source card's Animator.
 * Each damage event that applies a target reaction lowers LoopsRemaining and removes that event
 * from FiredEvents, so the next loop can fire it again. Two or more damage records become
 * composite damage animations added to the command container. The animation is complete when its
 * own commands have finished and every child animation is complete, or when the base class reports
 * completion.
 */
namespace BravoNor.Game
{
    using System.Collections.Generic;

    using Application;

    using Engine.Records;

    using strange.extensions.mediation.impl;

    using UnityEngine;

    public class LoopableAttackAnimation : TimelineCommandEffectAnimation, AttackAnimation
    {
        [Inject]
        public DamageAnimationGroupFactory DamageAnimationGroupFactory
        {
            private get; 
            set;
        }

        public int LoopsRemaining
        {
            get; 
            set;
        }

        public bool IsAllDamageInOneShot
        {
            get; 
            set;
        }

        private bool IsLocalComplete = false;

        /// <summary>
        /// A single record becomes one command through the base class's record handling.
        /// </summary>
        public void AddAttackEvent(EffectRecord record)
        {
            CreateAndAddCommandForRecord(record);
        }

        /// <summary>
        /// An empty list adds nothing, a single record takes the single-command path, and two or
        /// more records are grouped by DamageAnimationGroupFactory.
        /// </summary>
        public void AddAttackEvents(List<EffectRecord> records)
        {
            if (records.Count == 0)
            {
                return;
            }

            if (records.Count == 1)
            {
                AddAttackEvent(records[0]);
            }
            else
            {
                AddCompositeAnimation(records);
            }
        }

        /// <summary>
        /// Composite groups use the full-damage data provider whatever IsAllDamageInOneShot holds.
        /// </summary>
        private void AddCompositeAnimation(IEnumerable<EffectRecord> records)
        {
            RecordDataProvider recordDataProvider = FullDamageRecordDataProvider.GetInstance();
            IEnumerable<CompositeEventAction> damageAnimations = DamageAnimationGroupFactory.CreateDamageAnimations(records, recordDataProvider);
            foreach (CompositeEventAction damageAnimation in damageAnimations)
            {
                CommandContainer.AddCommand(damageAnimation);
            }
        }

        public EffectAnimation ToEffectAnimation()
        {
            return this;
        }

        /// <summary>
        /// The Animator parameters are set before base.OnStarted runs. AttackDown is true for cards
        /// that are not local.
        /// </summary>
        protected override void OnStarted()
        {
            CardView sourceCardView = EntityViewMapper.GetViewObject<CardView>(SourceCardId);
            CardAvatarView sourceCardAvatarView = sourceCardView.GetAvatar();
            Animator sourceAnimator = sourceCardAvatarView.GetAnimator();
            sourceAnimator.SetInteger(AnimatorParameters.LoopCount.Id, LoopsRemaining);
            sourceAnimator.SetBool(AnimatorParameters.AttackDown.Id, !IsLocalCard);

            base.OnStarted();
        }

        /// <summary>
        /// Calls the base timeline-complete handling directly, so this class's override, which
        /// resets attack speed, does not run on this path. IsLocalComplete then lets IsCompleted
        /// pass once the child animations finish.
        /// </summary>
        protected override void HandleCommandsComplete()
        {
            base.HandleCommandsComplete();
            base.HandleTimelineComplete();
            IsLocalComplete = true;
        }

        /// <summary>
        /// A damage event that arrives when LoopsRemaining is already negative is logged and
        /// dropped. Otherwise the count drops by one, so a loop count of 2 accepts damage events at
        /// 2, 1 and 0 and rejects the next one at -1.
        /// </summary>
        protected override void HandleAnimationEvent(AnimationEventData eventData)
        {
            AnimationEventType eventType = eventData.EventType;
            if (eventType == AnimationEventType.Damage && eventData.ApplyTargetReaction)
            {
                if (LoopsRemaining < 0)
                {
                    CardAvatarView sourceCardAvatarView = EntityViewMapper.GetViewObject<CardView>(SourceCardId).GetAvatar();
                    string message = string.Format("Triggered more loops than expected for card {0}", sourceCardAvatarView.GetGameObject().name);
                    UnityLogger.GetInstance().LogError(message);
                    return;
                }
                else
                {
                    DecrementLoopsRemaining();
                    FiredEvents.Remove(eventType);
                }
            }

            base.HandleAnimationEvent(eventData);
        }

        /// <summary>
        /// Resets the source avatar's attack speed to 1 before the base completion handling runs.
        /// </summary>
        protected override void HandleTimelineComplete()
        {
            CardView sourceCardView = EntityViewMapper.GetViewObject<CardView>(SourceCardId);
            CardAvatarView sourceCardAvatarView = sourceCardView.GetAvatar();
            sourceCardAvatarView.SetAttackSpeed(1);
            base.HandleTimelineComplete();
        }

        protected override RecordDataProvider GetRecordDataProvider()
        {
            RecordDataProvider recordDataProvider;
            if (IsAllDamageInOneShot)
            {
                recordDataProvider = FullDamageRecordDataProvider.GetInstance();
            }
            else
            {
                recordDataProvider = SingleDamageRecordDataProvider.GetInstance();
            }
            return recordDataProvider;
        }

        public override bool IsCompleted()
        {
            bool isChildAnimationsComplete = CommandContainer.IsChildAnimationsComplete();
            return (IsLocalComplete && isChildAnimationsComplete) || base.IsCompleted();
        }

        /// <summary>
        /// Keeps the Animator's LoopCount parameter in step with the property after each hit.
        /// </summary>
        private void DecrementLoopsRemaining()
        {
            LoopsRemaining--;
            CardAvatarView sourceCardAvatarView = EntityViewMapper.GetViewObject<CardView>(SourceCardId).GetAvatar();
            Animator sourceAnimator = sourceCardAvatarView.GetAnimator();
            sourceAnimator.SetInteger(AnimatorParameters.LoopCount.Id, LoopsRemaining);
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the inherited SetIsLocalCard.
        /// </summary>
        void AttackAnimation.SetIsLocalCard(bool isLocal)
        {
            SetIsLocalCard(isLocal);
        }
    }
}
