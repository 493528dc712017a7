/*
 * Turns sun-related history records into queued effect animations. An increment record starts a
 * batch: every SunCountIncrementedRecord found from the current history position onward becomes
 * one child of a single grouped animation and is marked processed. This way the sun gains for all
 * players play together. A deduction record becomes one deduct animation on the paying player's
 * view.
 */
using strange.extensions.injector.api;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class SunBrainRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        public virtual void ProcessIncrementRecord(SunCountIncrementedRecord record)
        {
            int startingPosition = HistoryProcessorModel.CurrentPositionInHistory;
            // Each record found here is marked processed as it is added below, so one grouped
            // animation stands for all of them.
            var allRecordsOfType = HistoryFilter.FilterRecordsByType<SunCountIncrementedRecord>(startingPosition);
            IncrementAllSunAnimation allSunIncrement = EffectAnimationFactory.CreateEffectAnimation<IncrementAllSunAnimation>();

            foreach (SunCountIncrementedRecord nextRecord in allRecordsOfType)
            {
                EffectAnimation oneAnimation = CreateAnimationForSunIncrement(nextRecord);
                allSunIncrement.ChildAnimations.Add(oneAnimation);
                HistoryProcessorModel.MarkRecordAsProcessed(nextRecord);
            }

            EffectAnimationQueue.AddAnimation(allSunIncrement);
        }

        private EffectAnimation CreateAnimationForSunIncrement(SunCountIncrementedRecord record)
        {
            int playerEntityId = record.PlayerId;
            PlayerView player = EntityViewMapper.GetViewObject<PlayerView>(playerEntityId);
            // Passes the record's TotalSun, the total rather than a delta, to the player's view.
            EffectAnimation oneAnimation = player.CreateResetSunAnimation(EffectAnimationFactory, record.TotalSun);
            return oneAnimation;
        }

        public virtual void ProcessDeductedRecord(SunCostDeductedRecord record)
        {
            int playerEntityId = record.PlayerId;
            PlayerView player = EntityViewMapper.GetViewObject<PlayerView>(playerEntityId);
            DebuffInfo debuffInfo = new DebuffInfo()
            {
                AmountDeducted = record.SunAmountDeducted,
                AttemptedAmountDeducted = record.SunAmountDeducted,
                IsForFacedownCard = record.IsForFacedownCard
            };

            EffectAnimation newAnimation = player.CreateDeductSunAnimation(EffectAnimationFactory, debuffInfo);
            EffectAnimationQueue.AddAnimation(newAnimation);
        }
    }
}
