/*
 * Turns a keep-superblock record into two queued animations. The first is a state-settle
 * animation. The second moves the superblock card to the hand named in the record.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    using Engine;

    public class KeepSuperblockRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public PlaySuperblockPhaseEndSignal PlaySuperblockPhaseEndSignal { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public virtual void ProcessRecord(KeepSuperblockRecord record)
        {
            var stateSettle = AnimationFactory.CreateEffectAnimation<EndSubTurnStateAnimation>();
            AnimationQueue.AddAnimation(stateSettle);

            // This signal fires while the record is processed, not when the queued animations
            // play.
            PlaySuperblockPhaseEndSignal.Dispatch();

            // The hand view is looked up by the record's HandId and passed to the move animation,
            // which needs it to know where to go.
            var handView = EntityViewMapper.GetViewObject<HandView>(record.HandId);

            var animation = AnimationFactory.CreateEffectAnimation<MoveSuperblockToHandEffectAnimation>();
            animation.HandView = handView;
            AnimationQueue.AddAnimation(animation);
        }
    }
}
