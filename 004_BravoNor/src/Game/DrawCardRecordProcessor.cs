/*
 * Turns draw records from history into queued draw animations. Both a single draw record and a
 * draw-hand record gather every draw record from a point in history and mark them processed. Any
 * cards that need loading are loaded while history is paused, and then one DrawAllCardsAnimation
 * covering all the records is queued. For a hand draw, the animation type switches to the mulligan
 * layout when a mulligan phase start record follows in history.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Records;


namespace BravoNor.Game
{
	public class DrawCardRecordProcessor
    {
        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public HistoryCreatedCardFinder CreatedCardFinder { private get; set; }

        [Inject]
        public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

        [Inject]
        public DrawAllCardAnimationFactory DrawAllCardAnimationFactory { private get; set; }

        public virtual void ProcessDrawCardRecord(DrawCardRecord dcr)
        {
            var currentPosition = HistoryProcessorModel.CurrentPositionInHistory;
            // The filter starts at the current position, and every record it returns is animated
            // together, not only dcr.
            var drawCards = HistoryFilter.FilterRecordsByType<DrawCardRecord>(currentPosition);
            MarkRecordsAsProcessed(drawCards);
            var listOfCardsToLoad = CreatedCardFinder.FindCardsToLoad<DrawCardRecord>(drawCards);
            // The record list is handed to the task as state and comes back as the callback's
            // data.
            var task = LoadCardsTaskFactory.CreateLoadCardsTask(listOfCardsToLoad, PostProcessDrawCardRecord,
                drawCards);
            // Unlike the hand path, this path always pauses and runs the load task, even when no
            // card needs loading.
            HistoryProcessorModel.Pause();
            task.Start();
        }

        public void PostProcessDrawCardRecord(object data)
        {
            // Relies on the filter having returned a List<DrawCardRecord>; any other collection
            // type fails this cast.
            var drawCards = (List<DrawCardRecord>) data;
            var drawAnim = DrawAllCardAnimationFactory.BuildAnimationFromRecordList(drawCards, DrawAnimationType.DirectlyToHand);
            AnimationQueue.AddAnimation(drawAnim);
            HistoryProcessorModel.Resume();
        }

        public virtual void ProcessDrawHandRecord(DrawPlayerHandRecord drawPlayerHandRecord)
        {
            var currentPosition = HistoryProcessorModel.CurrentPositionInHistory;
            // Starts after the hand record itself. When nothing needs loading, the animation is
            // queued straight away, with no pause (its Resume then does nothing).
            var drawCards = HistoryFilter.FilterRecordsByType<DrawCardRecord>(currentPosition + 1);
            MarkRecordsAsProcessed(drawCards);
            var listOfCardsToLoad = CreatedCardFinder.FindCardsToLoad<DrawCardRecord>(drawCards);

            if (listOfCardsToLoad.Count <= 0)
            {
                PostProcessDrawHandRecord(drawCards);
                return;
            }

            var task = LoadCardsTaskFactory.CreateLoadCardsTask(listOfCardsToLoad, PostProcessDrawHandRecord,
                drawCards);
            HistoryProcessorModel.Pause();
            task.Start();
        }

        public void PostProcessDrawHandRecord(object data)
        {
            var drawCards = (List<DrawCardRecord>) data;
            // The position is read when this callback runs, after loading, not when the hand
            // record was first handled.
            var currentPosition = HistoryProcessorModel.CurrentPositionInHistory;
            var mulliganEvent =
                HistoryFilter.FindFirstRecordOfType<MulliganPhaseStartRecord>(currentPosition);
            // If no mulligan start record follows, the cards go straight to the hand.
            var wasRecordListPresentedToPlayer = mulliganEvent != null;
            var drawAnimationType = wasRecordListPresentedToPlayer
                ? DrawAnimationType.DrawForMulligan
                : DrawAnimationType.DirectlyToHand;
            var drawAnim = DrawAllCardAnimationFactory.BuildAnimationFromRecordList(drawCards, drawAnimationType);
            AnimationQueue.AddAnimation(drawAnim);
            
            HistoryProcessorModel.Resume();
        }


        private void MarkRecordsAsProcessed(IEnumerable<DrawCardRecord> records)
        {
            foreach (var record in records)
            {
                HistoryProcessorModel.MarkRecordAsProcessed(record);
            }
        }
    }
}
