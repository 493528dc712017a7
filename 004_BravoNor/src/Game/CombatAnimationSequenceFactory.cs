/*
 * Fills an animation group with the combat animation for a given record, then with animations for
 * the further unprocessed attack records that HistoryFilter finds in the same group.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game {
    public class CombatAnimationSequenceFactory {
        [Inject]
        public CombatAnimationFactory CombatAnimationFactory { private get; set; }
        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }
        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }

        public virtual void AddFirstAttackSequence(EffectRecord record, EffectAnimationGroup animationGroup) {
            var combatAnimation = this.CombatAnimationFactory.CreateAnimation(record);
            animationGroup.AddAnimation(combatAnimation);
        }

        public virtual void AddOtherAttackSequences(EffectRecord record, EffectAnimationGroup animationGroup) {
            // The search starts one past the current history position, so the entry at the current
            // position is excluded.
            int currentPosition = HistoryProcessorModel.CurrentPositionInHistory + 1;
            var otherAttackDamageRecord = HistoryFilter.FindNextUnprocessedAttackRecordFromGroup(record,HistoryProcessorModel,currentPosition);
            while(otherAttackDamageRecord != null) {
                var combatAnimation = this.CombatAnimationFactory.CreateAnimation(otherAttackDamageRecord);
                animationGroup.AddAnimation(combatAnimation);

                // Marking the record processed is what lets the loop end: the next search skips
                // it, and the loop stops only when no unprocessed match remains.
                HistoryProcessorModel.MarkRecordAsProcessed(otherAttackDamageRecord);

                otherAttackDamageRecord = HistoryFilter.FindNextUnprocessedAttackRecordFromGroup(record, HistoryProcessorModel, currentPosition);
            }
        }
    }
}
