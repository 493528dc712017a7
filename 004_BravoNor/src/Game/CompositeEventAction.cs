/*
 * Groups child animation-event actions so they act as one. Creating an animation for an event
 * marks the composite activated and wraps the composite itself in a sequenced effect animation.
 * Target reactions build a group holding one animation per child, in insertion order. End handling
 * reaches every child, while particle creation and preloading use the first child only.
 */
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class CompositeEventAction : AnimationEventAction
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        private readonly List<AnimationEventAction> ChildActions = new List<AnimationEventAction>();

        public bool HasBeenActivated { get; private set; }
        public AnimationEventData EventData { get; set; }

        virtual public void AddAnimation(AnimationEventAction animation)
        {
            ChildActions.Add(animation);
        }

        public EffectAnimation CreateAnimationForRequiredEvent()
        {
            // -1 is the event id used for a required event.
            return CreateAnimationForEventId( -1 );
        }

        /// <summary>
        /// The event id is not used here; the call only sets the activated flag and returns the
        /// sequenced wrapper.
        /// </summary>
        public EffectAnimation CreateAnimationForEventId(int eventId)
        {
            HasBeenActivated = true;
            var anim = AnimationFactory.CreateEffectAnimation<EventActionSequencedEffectAnimation>();
            anim.SetAnimationEventAction(this);
            return anim;
        }

        public EffectAnimation CreateTargetReactionAnimation(AnimationEventType eventType)
        {
            var compositeAnimation = AnimationFactory.CreateEffectAnimation<EffectAnimationGroup>();
            foreach (AnimationEventAction child in ChildActions)
            {
                EffectAnimation childAnim = child.CreateTargetReactionAnimation(eventType);
                compositeAnimation.AddAnimation(childAnim);
            }

            return compositeAnimation;
        }

        public EffectAnimation CreateExtraTargetReactionAnimation()
        {
            var compositeAnimation = AnimationFactory.CreateEffectAnimation<EffectAnimationGroup>();
            foreach (AnimationEventAction child in ChildActions)
            {
                EffectAnimation childAnim = child.CreateExtraTargetReactionAnimation();
                compositeAnimation.AddAnimation(childAnim);
            }

            return compositeAnimation;
        }

        /// <summary>
        /// With no children a null animation is returned, so callers get an animation object either
        /// way.
        /// </summary>
        public EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType)
        {
            if (ChildActions.Count == 0)
            {
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }

            return ChildActions[0].RetrieveFactoryAndCreateParticle(eventType);
        }

        public void HandleEnd()
        {
            foreach (AnimationEventAction child in ChildActions)
            {
                child.HandleEnd();
            }
        }

        /// <summary>
        /// Preloads only the first child, the same child that creates particles.
        /// </summary>
        public void Preload()
        {
            if (ChildActions.Count > 0)
            {
                ChildActions[0].Preload();
            }
        }
    }
}
