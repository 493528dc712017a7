/*
 * Turns damage, null-damage and block effect records into attack animations made by the source
 * card's own attack animation factory. CreateAnimation picks a path from the record's runtime
 * type. Damage and null-damage records share one path, passing the damage amount or zero. Block
 * records take a separate path that also dispatches RecordBlockForMetricsSignal. Each path then
 * sets whether the source card is local and attaches the records that HistoryFilter associates
 * with this one, marking them processed in HistoryModel.
 */
using BravoNor.Core.Utilities;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Records;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Game {
    public class CombatAnimationFactory {
        [Inject]
        public EntityViewMapper EntityMap { private get; set; }
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }
        [Inject]
        public LocalCardChecker LocalCardChecker { private get; set; }
        [Inject]
        public HistoryProcessorModel HistoryModel { private get; set; }
        [Inject]
        public HistoryFilter HistoryFilter { private get; set; }
        [Inject]
        public RecordBlockForMetricsSignal RecordBlockForMetricsSignal { private get; set; }

        /// <summary>
        /// Creates an animation for any damage-like effect record. The
        /// returned animation will only be relative to the record provided
        /// any animations for cascading effects will need to be chained
        /// and invoked via <see cref="EffectAnimation.CompleteSignal" />.
        /// </summary>
        public virtual EffectAnimation CreateAnimation(EffectRecord record) {
            // Type checks run in the order damage, null-damage, block; any other record type
            // yields a NullEffectAnimation.
            var damageRecord = record as DamageRecord;
            if(damageRecord != null) {
                return CreateDamageAnimation(damageRecord);
            }
            var nullDamageRecord = record as NullDamageRecord;
            if (nullDamageRecord != null) {
                return CreateNullDamageAnimation(nullDamageRecord);
            }
            var blockRecord = record as BlockRecord;
            if (blockRecord != null) {
                return CreateBlockAnimation(blockRecord);
            }
            return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
        }      
        
        private EffectAnimation CreateDamageAnimation(DamageRecord record) {
            return CreateDamageAnimation(record, record.DamageAmount);
        }
        private EffectAnimation CreateNullDamageAnimation(NullDamageRecord record) {
            // A null-damage record still plays the source card's attack animation, with zero as
            // the damage shown.
            return CreateDamageAnimation(record, 0);
        }
        private EffectAnimation CreateBlockAnimation(BlockRecord record) {
            var source = EntityMap.GetViewObject<CardView>(record.SourceId);
            var animationFactory = source.GetAttackAnimationFactory();
            var attackAnimation = animationFactory.CreateBlockAnimation(source, AnimationFactory);
            SetAttackAnimationProperties(record, attackAnimation);
            // The metrics signal fires when the animation is created, not when it plays.
            RecordBlockForMetricsSignal.Dispatch(record);
            return attackAnimation.ToEffectAnimation();
        }

        private EffectAnimation CreateDamageAnimation(EffectRecord record, int damageValue) {
            var source = EntityMap.GetViewObject<CardView>(record.SourceId);
            var animationFactory = source.GetAttackAnimationFactory();
            var attackAnimation = animationFactory.CreateAttackAnimation(source, damageValue,AnimationFactory);
            SetAttackAnimationProperties(record, attackAnimation);
            return attackAnimation.ToEffectAnimation();
        }


        private void SetAttackAnimationProperties(EffectRecord record, AttackAnimation anim) {
            bool isLocal = this.LocalCardChecker.IsCardLocal(record.SourceId);
            anim.SetIsLocalCard(isLocal); 
            AddDamageEvents(record, anim);
        }
        private void AddDamageEvents(EffectRecord record, AttackAnimation anim) {
            // Each record grouped with this one, relative to HistoryModel's current position, is
            // marked processed before the whole group is handed to the animation as attack events.
            var groupedRecords = this.HistoryFilter.FilterAssociatedRecords(record, HistoryModel.CurrentPositionInHistory);
            foreach (var rec in groupedRecords) {
                HistoryModel.MarkRecordAsProcessed(rec);
            }           
            anim.AddAttackEvents(groupedRecords);
        }

    }
}
