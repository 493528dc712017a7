/*
 * Turns a card reset record into a CardResetEffectAnimation. The factory creates the animation,
 * which is given the record's card id and state and then queued.
 */
using BravoNor.Engine.Records;
using strange.extensions.context.api;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class CardResetRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        public CardResetRecordProcessor()
        {
        }

        public virtual void ProcessCardResetRecord(CardResetRecord record)
        {
            CardResetEffectAnimation animation = EffectAnimationFactory.CreateEffectAnimation<CardResetEffectAnimation>();
            animation.CardId = record.CardId;
            animation.CardState = record.CardState;
            EffectAnimationQueue.AddAnimation(animation);
        }
    }
}
