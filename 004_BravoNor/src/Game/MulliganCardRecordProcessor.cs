/*
 * Turns a mulligan record from the game history into a card-swap animation. ProcessRecord finds
 * the draw and return-to-deck records by searching from the current history position, marks them
 * processed, pauses the history processor and starts a task that loads the drawn card. When
 * loading finishes, PostProcessRecord queues an ally or opponent mulligan animation. The
 * completion of that animation resumes the history processor.
 */
using BravoNor.Core.Utilities;
using System.Collections.Generic;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class MulliganCardRecordProcessor
    {
        /// <summary>
        /// Carries the player and card ids from ProcessRecord, through the load task as a plain
        /// object, to PostProcessRecord.
        /// </summary>
        public struct ProcessorData
        {
            public readonly int PlayerId;
            public readonly int DrawnCardId;
            public readonly int ReturnedCardId;

            public ProcessorData(int playerId, int drawnCardId, int returnedCardId)
            {
                PlayerId = playerId;
                DrawnCardId = drawnCardId;
                ReturnedCardId = returnedCardId;
            }
        }

        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

        public void ProcessRecord(MulliganCardRecord record)
        {
            int startingIndex = HistoryProcessorModel.CurrentPositionInHistory;

            // Both searches start at the current history position, and their results are used as
            // this mulligan's drawn and returned cards.
            DrawCardRecord drawnCardRecord = HistoryFilter.FindFirstRecordOfType<DrawCardRecord>(startingIndex);
            CardReturnedToPlayersDeckRecord returnedToDeckRecord = HistoryFilter.FindFirstRecordOfType<CardReturnedToPlayersDeckRecord>(startingIndex);

            // Falls back to -1 when the record holds no player id.
            var playerId = record.GetValue<int>(RecordKey.PlayerId, -1);
            var drawnCardId = drawnCardRecord.CardId;
            var returnedCardId = returnedToDeckRecord.CardId;

            // The draw and return records are consumed here together with the mulligan record and
            // are marked in the history model.
            HistoryProcessorModel.MarkRecordAsProcessed(drawnCardRecord);
            HistoryProcessorModel.MarkRecordAsProcessed(returnedToDeckRecord);

            var data = new ProcessorData(playerId, drawnCardId, returnedCardId);
            // Only the drawn card is loaded; PostProcessRecord is called with data once loading
            // completes.
            List<int> cardIds = new List<int>() { drawnCardRecord.CardId };
            LoadCardsTask task = LoadCardsTaskFactory.CreateLoadCardsTask(cardIds, PostProcessRecord, data);
            // Paused before the task starts and resumed only from ResumeProcessorModel when the
            // queued animation completes.
            HistoryProcessorModel.Pause();
            task.Start();
        }

        public void PostProcessRecord(object data)
        {
            // data is the ProcessorData built in ProcessRecord; any other object would throw on
            // this unboxing cast.
            var processorData = (ProcessorData)data;
            bool localPlayerMulligan = GameModel.IsLocalPlayer(processorData.PlayerId);

            // The local player gets the ally animation and anyone else gets the opponent
            // animation.
            MulliganCardAnimation mulliganAnim = localPlayerMulligan
                ? (MulliganCardAnimation)AnimationFactory.CreateEffectAnimation<AllyMulliganCardAnimation>()
                : AnimationFactory.CreateEffectAnimation<OpponentMulliganCardAnimation>();

            mulliganAnim.SetCardSwap(processorData.DrawnCardId, processorData.ReturnedCardId);

            var animation = (EffectAnimation)(object)mulliganAnim;
            // Completion of this animation is the only path back to HistoryProcessorModel.Resume
            // for this record.
            animation.CompleteSignal.AddListener(ResumeProcessorModel);

            AnimationQueue.AddAnimation(animation);
        }

        private void ResumeProcessorModel(EffectAnimation animation)
        {
            HistoryProcessorModel.Resume();
        }
    }
}
