/*
 * Handles the start of a combat phase. It queues a sound cue telling whether a superblock will
 * happen this combat, then a turn-state update to the combat phase, and then dispatches the combat
 * phase start signal. A block is expected when the first superblock phase record found from the
 * current history position names the same player as the combat record.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class CombatPhaseStartRecordProcessor
    {
        [Inject]
        public CombatPhaseStartSignal CombatPhaseStartSignal { private get; set; }

        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        public void ProcessCombatPhaseStartRecord(CombatPhaseStartRecord record)
        {
            var currentPosition = HistoryProcessorModel.CurrentPositionInHistory;
            // The sound animation is added before the turn-state animation, so it sits ahead of it
            // in the queue. The signal is dispatched right after queuing, not when those
            // animations finish.
            var willBlock = CombatWillContainBlock(record, currentPosition);
            AddNotifyBlockEventAnimation(willBlock);
            AddUpdateTurnStateAnimation(Turn.CombatPhase);

            CombatPhaseStartSignal.Dispatch();
        }

        /// <summary>
        /// Without a superblock phase record the result is false. Example: a superblock record for
        /// player 2 and a combat record for player 2 give true, while a combat record for player 1
        /// gives false.
        /// </summary>
        private bool CombatWillContainBlock(CombatPhaseStartRecord record, int currentPosition)
        {
            var playSuperblockPhaseStartRecord =
                HistoryFilter.FindFirstRecordOfType<PlaySuperblockPhaseStartRecord>(currentPosition);
            var willBlock = false;
            if(null != playSuperblockPhaseStartRecord)
            {
                var playSuperblockRespondingPlayerId = playSuperblockPhaseStartRecord.GetInt(RecordKey.PlayerId);
                var combatResponsePlayerId = record.GetInt(RecordKey.PlayerId);
                willBlock = playSuperblockRespondingPlayerId == combatResponsePlayerId;
            }
            return willBlock;
        }

        private void AddUpdateTurnStateAnimation(Turn newPhase)
        {
            var animation = EffectAnimationFactory.CreateEffectAnimation<UpdateTurnStateAnimation>();
            animation.NewTurnState = newPhase;

            EffectAnimationQueue.AddAnimation(animation);
        }

        private void AddNotifyBlockEventAnimation(bool willBlock)
        {
			var animation = EffectAnimationFactory.CreateEffectAnimation<GenericSoundEventEffectAnimation>();
            animation.AudioEvent = willBlock ? "Meta_Gameplay_SuperBlockThisCombat_Yes" : "Meta_Gameplay_SuperBlockThisCombat_No";

			EffectAnimationQueue.AddAnimation(animation);
		}
    }
}
