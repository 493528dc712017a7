/*
 * Abstract base for animation-event actions that play a visual effect from a source card to a list
 * of targets. Whoever builds it sets SourceId, LaneId, TargetIds and EventData. An animation
 * request stores the event id in EventData and wraps this action in an
 * EventActionSequencedEffectAnimation. The source card's avatar supplies both the effect and
 * persistent visual factories for the event, and subclasses supply the common target reaction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
    public abstract class VisualEffectEventAction : AnimationEventAction
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { protected get; set; }

        [Inject]
        public DamageVisualUtility DamageVisualUtility { protected get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { protected get; set; }

        [Inject]
        public LocalCardChecker LocalCardChecker { protected get; set; }

        public bool HasBeenActivated { get; protected set; }
        public AnimationEventData EventData { get; set; }

        public List<int> TargetIds = new List<int>();
        public int SourceId;
        public int LaneId;

        public EffectAnimation CreateAnimationForRequiredEvent()
        {
            return CreateAnimationForEventId( -1 );
        }

        /// <summary>
        /// EventData must be set before this call. Storing -1 defers the choice of event id to the
        /// avatar's required-event id when a factory is looked up. Unlike the composite action,
        /// this method does not record activation.
        /// </summary>
        public EffectAnimation CreateAnimationForEventId(int eventId)
        {
            EventData.EventId = eventId;
            var visualEffectAnimation = AnimationFactory.CreateEffectAnimation<EventActionSequencedEffectAnimation>();
            visualEffectAnimation.SetAnimationEventAction(this);
            return visualEffectAnimation;
        }

        public virtual void HandleEnd() {}

        public virtual void Preload() {}

        /// <summary>
        /// Groups the common reaction and any persistent visual so they play together.
        /// </summary>
        public EffectAnimation CreateTargetReactionAnimation(AnimationEventType eventType)
        {
            var commonAnimation = CreateCommonTargetReactionAnimation();
            var visuals = CreatePersistentVisuals(eventType);
            var compositeAnimation = AnimationFactory.CreateEffectAnimation<EffectAnimationGroup>();
            compositeAnimation.AddAnimation(commonAnimation);
            compositeAnimation.AddAnimation(visuals);
            return compositeAnimation;
        }

        virtual public EffectAnimation CreateExtraTargetReactionAnimation()
        {
            return new NullEffectAnimation();
        }

        /// <summary>
        /// Sets activation when no effect factory exists for this avatar and event, or when the
        /// factory applies a target reaction; otherwise this method leaves HasBeenActivated
        /// unchanged. Whenever a factory is found, its ApplyTargetReaction flag is copied into
        /// EventData.
        /// </summary>
        public virtual EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType)
        {
            var source = EntityViewMapper.GetViewObject<CardView>(SourceId);

            // The as-cast leaves laneViewController null when LaneId does not map to a
            // LaneViewController.
            var laneViewController = EntityViewMapper.GetViewObject(LaneId) as LaneViewController;
            var visualFactory = FindEffectVisualFactory(source, eventType);

            if (visualFactory == null)
            {
                HasBeenActivated = true;
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }

            EventData.ApplyTargetReaction = visualFactory.ApplyTargetReaction;
            if (visualFactory.ApplyTargetReaction == true)
            {
                HasBeenActivated = true;
            }

            // Positions are collected in TargetIds order, each computed by the target relative to
            // the source and lane.
            var targetPositions = new List<Vector3>();
            foreach (int targetId in TargetIds)
            {
                PositionedTarget positionedTarget = EntityViewMapper.GetViewObject<PositionedTarget>(targetId);
                Vector3 position = positionedTarget.GetTargetPosition(source, laneViewController, DamageVisualUtility);
                targetPositions.Add(position);
            }
            
            var visualAnimation = visualFactory.CreateVisual(AnimationFactory, targetPositions, source);
            return visualAnimation;
        }

        protected EffectVisualFactory FindEffectVisualFactory(CardView source, AnimationEventType visualFactoryType)
        {
            var avatar = source.GetAvatar();
            var eventId = GetEventId(avatar);

            EffectVisualFactory visualFactory = avatar.GetEffectVisualFactory(visualFactoryType, eventId);
            return visualFactory;
        }

        /// <summary>
        /// -1 means a required event, so the avatar maps EventData.EventType to its id; any other
        /// stored id is used directly.
        /// </summary>
        private int GetEventId(CardAvatarView avatar)
        {
            return EventData.EventId == -1 ? avatar.GetEventIdForRequiredEvent(EventData.EventType) : EventData.EventId;
        }

        protected PersistentVisualFactory FindPersistentVisualFactory(CardView source, AnimationEventType visualFactoryType)
        {
            var avatar = source.GetAvatar();
            var eventId =  GetEventId(avatar);

            var visualFactory = avatar.GetPersistentVisualFactory(visualFactoryType, eventId);
            return visualFactory;
        }

        private EffectAnimation CreatePersistentVisuals(AnimationEventType visualFactoryType)
        {
            var source = EntityViewMapper.GetViewObject<CardView>(SourceId);

            var visualFactory = FindPersistentVisualFactory(source, visualFactoryType);
            if (visualFactory == null)
            {
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }

            // Only the first target that is a CardView gets a persistent visual. Non-card targets
            // are skipped, and with no card target a null animation is returned.
            foreach (int targetId in TargetIds)
            {
                ViewObject viewObject = EntityViewMapper.GetViewObject<ViewObject>(targetId);
                CardView cardTarget = viewObject as CardView;
                if (cardTarget != null)
                {
                    return visualFactory.CreateVisual(AnimationFactory, source, cardTarget);
                }
            }

            return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
        }

        /// <summary>
        /// Subclasses supply the reaction that CreateTargetReactionAnimation groups with the
        /// persistent visual.
        /// </summary>
        public abstract EffectAnimation CreateCommonTargetReactionAnimation();
    }
}
