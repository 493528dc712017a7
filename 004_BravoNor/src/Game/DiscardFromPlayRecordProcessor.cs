/*
 * Turns a discard-from-play history record into queued effect animations. It searches forward for
 * a triggered-ability start record. If that record's source is the discarded card, it queues
 * remove-from-lane, the on-death ability and a destroy animation, and marks the ability record
 * processed. History is paused while any cards the ability needs are loading. Otherwise it queues
 * a single destroy animation. Record lists taken from HistoryFilter are handed back to
 * InstanceManager once used.
 */
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class DiscardFromPlayRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public TriggeredAbilityAnimationFactory TriggeredAbilityAnimationFactory { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public HistoryCreatedCardFinder HistoryPreloadCardFinder { private get; set; }

        [Inject]
        public LoadCardsTaskFactory LoadCardsTaskFactory { private get; set; }

        public virtual void ProcessRecord(DiscardFromPlayRecord record)
        {
            var destroyedCardId = record.TargetId;
            // The card's own on-death ability replaces the plain destroy animation, so only one of
            // the two paths runs.
            var playedOnDeathAbility = AttemptToAnimateOnDeathAbility(destroyedCardId);
            if (!playedOnDeathAbility)
            {
                AddDestroyCardAnimation(destroyedCardId, record.WasFaceDown);
            }
        }

        private bool AttemptToAnimateOnDeathAbility(int destroyedCardId)
        {
            var fromPosition = HistoryProcessorModel.CurrentPositionInHistory;
            // Searches forward from the current history position. FoundPositionInHistory is read
            // right after because it belongs to this search.
            var abilityStartRecord = HistoryFilter.FindFirstRecordOfType<TriggeredAbilityStartRecord>(fromPosition);
            var abilityStartRecordPosition = HistoryFilter.FoundPositionInHistory;

            if (abilityStartRecord == null)
            {
                return false;
            }

            var effectEntityId = abilityStartRecord.GetInt(RecordKey.EffectEntityId);
            var destroyedCardIdFromRecord = abilityStartRecord.GetInt(RecordKey.SourceId);
            var abilityGroupId = abilityStartRecord.GetInt(RecordKey.AbilityGroupId);

            // Only an ability whose source is the discarded card counts. An ability from another
            // card leaves its record unmarked and the plain destroy path runs.
            if (destroyedCardId != destroyedCardIdFromRecord)
            {
                return false;
            }

            // Marking the ability start record processed claims it for the sequence built here.
            HistoryProcessorModel.MarkRecordAsProcessed(abilityStartRecord);
            CreateSequenceForOnDeathAbility(destroyedCardId, effectEntityId,
                                            abilityStartRecordPosition, abilityGroupId);
            return true;
        }

        private void CreateSequenceForOnDeathAbility(int destroyedCardId, int effectEntityId,
                                                     int abilityStartPosition, int abilityGroupId)
        {
            // Records after the ability start that belong to this ability group; here they are
            // used only to find the cards that must be loaded.
            var nextCardIdRecords =
                    HistoryFilter.FilterRecordsByAbilityGroupId(destroyedCardId, effectEntityId,
                                                                abilityStartPosition + 1, abilityGroupId);
            var cardsToLoad = HistoryPreloadCardFinder.FindCardsToLoad(nextCardIdRecords);

            // Queued in this order: remove from lane, then the ability, then the destroy that
            // follows it.
            AddRemoveFromLaneAnimation(destroyedCardId);
            var animation = AddAbilityStartAnimation(effectEntityId, destroyedCardId,
                                                     abilityStartPosition, abilityGroupId);
            AddDestroyAfterOnDeathAnimation(destroyedCardId);

            // When cards must load, history pauses and the ability animation waits.
            // PostProcessRecord receives the ability animation as data, clears the wait and
            // resumes history once loading finishes.
            if (cardsToLoad.Count > 0)
            {
                var loadCardsTask = LoadCardsTaskFactory.CreateLoadCardsTask(cardsToLoad, PostProcessRecord, animation);
                HistoryProcessorModel.Pause();
                animation.SetWaitForLoad();
                loadCardsTask.Start();
            }

            // The records go back to InstanceManager once the cards to load have been worked out
            // from them.
            InstanceManager.Return(nextCardIdRecords);
        }

        private void AddRemoveFromLaneAnimation(int destroyedCardId)
        {
            var animation = EffectAnimationFactory.CreateEffectAnimation<RemoveFromLaneAnimation>();
            animation.CardId = destroyedCardId;

            EffectAnimationQueue.AddAnimation(animation);
        }

        public void PostProcessRecord(object data)
        {
            // Data is the ability animation passed to CreateLoadCardsTask, so the cast holds for
            // tasks created here.
            var triggeredAbilityAnimation = (TriggeredAbilityEffectAnimation)data;
            triggeredAbilityAnimation.HandleCommandLoadComplete();
            HistoryProcessorModel.Resume();
        }

        private void AddDestroyCardAnimation(int destroyedCardId, bool wasGravestone)
        {
            var animation = EffectAnimationFactory.CreateEffectAnimation<DestroyCardEffectAnimation>();
            animation.DestroyedCardId = destroyedCardId;
            animation.WasGravestone = wasGravestone;

            EffectAnimationQueue.AddAnimation(animation);
        }

        private void AddDestroyAfterOnDeathAnimation(int destroyedCardId)
        {
            var animation = EffectAnimationFactory.CreateEffectAnimation<DeathTriggerDestroyCardEffectAnimation>();
            animation.DestroyedCardId = destroyedCardId;
            EffectAnimationQueue.AddAnimation(animation);
        }

        private TriggeredAbilityEffectAnimation AddAbilityStartAnimation(int effectEntityId, int destroyedCardId,
                                                                         int abilityStartPosition, int abilityGroupId)
        {
            // Filters the same ability-group range again, independently of the list in
            // CreateSequenceForOnDeathAbility, and returns this list after the animation is built.
            var playAbilityCardIdRecords =
                    HistoryFilter.FilterRecordsByAbilityGroupId(destroyedCardId, effectEntityId,
                                                                abilityStartPosition + 1, abilityGroupId);
            var animation = TriggeredAbilityAnimationFactory.CreateOnSelfDeathAbilityAnimation(abilityGroupId, destroyedCardId, playAbilityCardIdRecords);
            EffectAnimationQueue.AddAnimation(animation);
            InstanceManager.Return(playAbilityCardIdRecords);

            return animation;
        }
    }
}
