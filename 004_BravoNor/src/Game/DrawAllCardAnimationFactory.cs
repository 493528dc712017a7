/*
 * Turns a sequence of draw records into one DrawAllCardsAnimation: it gets an instance from the
 * injection binder, registers each record's card and hand in order, and then sets how the cards
 * are drawn.
 */
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    // Can build a DrawAllCardsAnimation from a list of records
    public class DrawAllCardAnimationFactory
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        public DrawAllCardsAnimation BuildAnimationFromRecordList(IEnumerable<DrawCardRecord> recordList, DrawAnimationType drawType)
        {
            var drawAnim = AnimationFactory.GetEffectAnimationInstance<DrawAllCardsAnimation>();
            foreach (var record in recordList)
            {
                drawAnim.AddCardToDraw(record.CardId, record.HandId);                
            }
            drawAnim.SetAnimationType(drawType);
            return drawAnim;
        }
    }
}
