/*
 * Turns a sun gain record into an animation. It builds an event action for the record and queues
 * the animation for that action's required event on the effect animation queue.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class GainSunRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public AnimationEventActionFactory AnimationEventActionFactory { private get; set; }

        public void ProcessRecord(GainSunRecord record)
        {
            var animationEventAction = AnimationEventActionFactory.CreateCommand(record, null);
            AnimationQueue.AddAnimation(animationEventAction.CreateAnimationForRequiredEvent());
        }
    }
}
