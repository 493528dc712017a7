/*
 * Starts the combat tutorial once, on the configured turn, for lane combat start records. On that
 * turn it builds a tutorial animation and fills it with combat animations made from the damage
 * records of this lane combat. It then queues the tutorial and never fires again.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class CombatTutorialRecordProcessor : DataBagRecordProcessor
    {
        public CombatTutorialConfig Config;
        [Inject]
        public EffectAnimationFactory AnimationFactory { private get; set; }
        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }
        [Inject]
        public HistoryProcessorModel HistoryProcessorModel { private get; set; }
        [Inject]
        public Engine.History History { private get; set; }
        [Inject]
        public CombatAnimationFactory CombatAnimationFactory { private get; set; }

        /// <summary>
        /// Set after the tutorial is queued. Later records are ignored, even on the same turn.
        /// </summary>
        private bool HasTriggered;

        public void ProcessRecord(Engine.Records.DataBagRecord record)
        {
            if (HasTriggered)
            {
                return;
            }

            if (IsOnTurnToTrigger())
            {
                AddAnimation();
            }
        }

        private bool IsOnTurnToTrigger()
        {
            return HistoryProcessorModel.CurrentTurnInHistory == Config.TurnNumber;
        }

        private void AddAnimation()
        {
            var animation = AnimationFactory.CreateEffectAnimation<CombatTutorialAnimation>();
            AddCombatAnimations(animation);
            AnimationQueue.AddAnimation(animation);
            HasTriggered = true;
        }

        /// <summary>
        /// Scanning starts just after the current record and stops at the first
        /// LaneCombatEndRecord, so only damage from this lane combat is collected. If no end record
        /// exists, the scan runs to the end of the history.
        /// </summary>
        private void AddCombatAnimations(CombatTutorialAnimation animation)
        {
            var records = History.GetRecords();
            for (var i = HistoryProcessorModel.CurrentPositionInHistory + 1; i < records.Count; i++)
            {
                var nextRecord = records[i];
                var damageRecord = nextRecord as DamageRecord;
                if (damageRecord != null)
                {
                    AddCombatAnimationFromRecord(animation, damageRecord);
                }
                    
                if (nextRecord is LaneCombatEndRecord)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Each damage record is marked processed in the history model once its animation is handed
        /// to the tutorial.
        /// </summary>
        private void AddCombatAnimationFromRecord(CombatTutorialAnimation animation, DamageRecord damageRecord)
        {
            var combatAnimation = CombatAnimationFactory.CreateAnimation(damageRecord);
            animation.AddCombatAnimation(combatAnimation);
            HistoryProcessorModel.MarkRecordAsProcessed(damageRecord);
        }

        public bool ProcessesType(Engine.Records.RecordType type)
        {
            return type == Engine.Records.RecordType.LaneCombatStart;
        }
    }
}
