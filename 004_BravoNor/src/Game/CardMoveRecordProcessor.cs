/*
 * Turns a card move record into a move animation and queues it. The factory builds an event action
 * from the record, with null as its second argument. That action then creates the animation, which
 * is added to the shared effect queue.
 */
using BravoNor.Engine.Records;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class CardMoveRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }
        [Inject]
        public AnimationEventActionFactory EventActionFactory { private get; set; }

        public CardMoveRecordProcessor()
        {
        }

        public virtual void ProcessRecord(CardMoveRecord record)
        {
            AnimationEventAction eventAction = EventActionFactory.CreateCommand(record, null);
            EffectAnimation moveAnim = eventAction.CreateAnimationForRequiredEvent();
            EffectAnimationQueue.AddAnimation(moveAnim);
        }
    }
}
