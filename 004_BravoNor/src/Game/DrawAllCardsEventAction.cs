/*
 * Animates a batch of draw-card records as one action. The target reaction is built from the whole
 * record list with cards going directly to hand. The particle override looks up the source card
 * view and its visual factory. If there is no factory, the action is marked activated and gets an
 * empty animation. Otherwise the action takes the factory's ApplyTargetReaction, is marked
 * activated only when that is true, and creates the visual.
 */
using UnityEngine;
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class DrawAllCardsEventAction : VisualEffectEventAction
    {
        public List<DrawCardRecord> Records;

        [Inject]
        public DrawAllCardAnimationFactory DrawAllCardAnimationFactory
        {
            private get;
            set;
        }

        public override EffectAnimation CreateCommonTargetReactionAnimation()
        {
            return (DrawAllCardAnimationFactory.BuildAnimationFromRecordList(Records, DrawAnimationType.DirectlyToHand));
        }

        public override EffectAnimation RetrieveFactoryAndCreateParticle(AnimationEventType eventType)
        {
            var source = EntityViewMapper.GetViewObject<CardView>(SourceId);
            var effectVisualFactory = FindEffectVisualFactory(source, eventType);

            if (effectVisualFactory == null)
            {
                HasBeenActivated = true;
                return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
            }

            EventData.ApplyTargetReaction = effectVisualFactory.ApplyTargetReaction;

            if (effectVisualFactory.ApplyTargetReaction)
            {
                HasBeenActivated = true;
            }
                
            // One target at the origin is passed instead of positions from TargetIds, which the
            // draw factory never fills.
            var targets = new List<Vector3> { Vector3.zero };
            var particleInstance = effectVisualFactory.CreateVisual(AnimationFactory, targets, source);

            return particleInstance;
        }
    }
}
