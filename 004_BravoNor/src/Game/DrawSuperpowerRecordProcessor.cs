/*
 * Handles a draw from the superpower pool. The card is loaded while history is paused. Unless the
 * record is a block, two animations are then queued: a draw into the superblock hand, followed by
 * a move from the superblock hand to the main hand. History resumes after loading in either case.
 */
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{

    public class DrawSuperpowerRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

        [Inject]
        public DrawSuperpowerAnimationFactory DrawSuperpowerAnimationFactory { private get; set; }

        public virtual void ProcessRecord(DrawCardFromSuperpowerPoolRecord drawRecord)
        {
            // A one-item list, because the record names a single card.
            var listOfCardsToLoad = new List<int>() {drawRecord.CardId};
            var task = LoadCardsTaskFactory.CreateLoadCardsTask(listOfCardsToLoad, PostProcessRecord, drawRecord);
            HistoryProcessorModel.Pause();
            task.Start();
        }

        public void PostProcessRecord(object data)
        {
            var record = (DrawCardFromSuperpowerPoolRecord) data;
            // When IsBlock is true nothing is queued, but history is still resumed.
            if (record.IsBlock == false) {
                AddAnimations(record);
            }
            HistoryProcessorModel.Resume();
        }
        
        // This method needs to generate the necessary animations for this superpower draw.
        // Drawing the card from the deck into your superpower hand, and then moving that card to the hand if it's a card.
        private void AddAnimations(DrawCardFromSuperpowerPoolRecord record)
        {
            var handView = EntityViewMapper.GetViewObject<HandView>(record.HandId);
            // The draw is queued ahead of the move.
            AddDrawAnimation(record, handView);
            AddMoveToHandAnimation(handView);
        }

        private void AddMoveToHandAnimation(HandView handView)
        {
            var anim = AnimationFactory.CreateEffectAnimation<MoveSuperblockToHandEffectAnimation>();
            anim.HandView = handView;
            // Both animations reach the superblock hand through the main hand view's
            // GetSuperblockHand.
            anim.SuperBlockHandView = handView.GetSuperblockHand();
            AnimationQueue.AddAnimation(anim);
        }

        private void AddDrawAnimation(DrawCardFromSuperpowerPoolRecord record, HandView handView)
        {
            var superblockView = handView.GetSuperblockHand();
            var effectAnimation = DrawSuperpowerAnimationFactory.Create(superblockView, record.CardId);
            AnimationQueue.AddAnimation(effectAnimation);
        }
    }
}
