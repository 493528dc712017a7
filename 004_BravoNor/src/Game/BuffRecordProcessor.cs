/*
 * Turns buff-related records into queued animations. A BuffRecord goes through an animation event
 * action built from the record, which supplies the animation to queue. Attack and health buff
 * expirations each look up the card view and ask it for a buff animation with only their own delta
 * set.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class BuffRecordProcessor
    {
        [Inject]
        public EntityViewMapper ViewMap { private get; set; }
        
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }
        
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public LocalCardChecker LocalCardChecker { private get; set; }

        [Inject]
        public AnimationEventActionFactory EventActionFactory { private get; set; }
        
        public virtual void ProcessRecord(BuffRecord record)
        {
            // The second argument is passed as null.
            AnimationEventAction eventActionCommand = EventActionFactory.CreateCommand(record, null);
            EffectAnimationQueue.AddAnimation(eventActionCommand.CreateAnimationForRequiredEvent());
        }

        public virtual void ProcessRecord(AttackBuffExpirationRecord record)
        {
            // No null check: the view for record.EntityId must already be mapped, or the next call
            // throws.
            CardView view = ViewMap.GetViewObject<CardView>(record.EntityId);
            // Only the attack delta is used and the health delta is 0. For example, an AttackDelta
            // of -2 plays only the attack debuff path.
            EffectAnimation animation = view.CreateBuffAnimation(EffectAnimationFactory, LocalCardChecker, record.AttackDelta, 0);
            EffectAnimationQueue.AddAnimation(animation);
        }

        public virtual void ProcessRecord(HealthBuffExpirationRecord record)
        {
            CardView view = ViewMap.GetViewObject<CardView>(record.EntityId);
            EffectAnimation animation = view.CreateBuffAnimation(EffectAnimationFactory, LocalCardChecker, 0, record.HealthDelta);
            EffectAnimationQueue.AddAnimation(animation);
        }
    }
}
