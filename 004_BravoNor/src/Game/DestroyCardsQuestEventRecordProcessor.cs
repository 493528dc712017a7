/*
 * Turns records about destroyed cards into quest progress. ProcessesType first filters records by
 * type through the trigger. ProcessRecord then dispatches one point of progress when all of these
 * hold: the trigger accepts the record, the quest is active and can progress, and the destroyed
 * entity is not the local player's, has the configured faction and is a fighter card. Config and
 * Trigger are plain public fields that the factory assigns after injection, so both must be set
 * before either method is called.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Quests;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class DestroyCardsQuestEventRecordProcessor : DataBagRecordProcessor
    {
        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public RecordQuestProgressSignal RecordQuestProgressSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }

        /// <summary>
        /// Supplies the QuestId used for the active and progress checks and the Faction the
        /// destroyed entity must have. It is set by the factory, not by injection.
        /// </summary>
        public DestroyCardsQuestEventConfig Config;
        public GameEventTrigger Trigger;

        /// <summary>
        /// Each relevant record adds a fixed 1, so progress counts qualifying records. For example,
        /// three qualifying destroy records give 3.
        /// </summary>
        public void ProcessRecord(DataBagRecord record)
        {
            if (IsRelevant(record))
            {
                RecordQuestProgressSignal.Dispatch(Config, 1);
            }
        }

        /// <summary>
        /// The conditions are joined with &amp;&amp;, so evaluation stops at the first false one.
        /// The entity lookups run only for records the trigger accepts and for active quests, and
        /// CanProgress is checked last.
        /// </summary>
        public bool IsRelevant(DataBagRecord record)
        {
            return Trigger.ShouldTrigger(record) &&
                   QuestProvider.IsActive(Config.QuestId) &&
                   IsDestroyedCardNonLocal(record) &&
                   MatchesFaction(record) &&
                   IsDestroyedCardFighter(record) &&
                   QuestUtils.CanProgress(Config.QuestId);
        }

        private bool IsDestroyedCardFighter(DataBagRecord destroyRecord)
        {
            const RecordKey KEY = RecordKey.TargetId;
            // A record without a target id yields -1, which is passed to IsFighterCard unchanged.
            int destroyedEntity = destroyRecord.GetValue(KEY, -1);
            return CardTypeUtils.IsFighterCard(destroyedEntity);
        }

        private bool MatchesFaction(DataBagRecord destroyRecord)
        {
            const RecordKey KEY = RecordKey.TargetId;
            int destroyedEntity = destroyRecord.GetValue(KEY, -1);
            // This requires the entity's faction to equal Config.Faction exactly. Unlike the hero
            // damage processor, there is no FactionType.All case here.
            return EntityModel.GetEntityById(destroyedEntity).GetFaction() == Config.Faction;
        }

        private bool IsDestroyedCardNonLocal(DataBagRecord destroyRecord)
        {
            const RecordKey KEY = RecordKey.TargetId;
            int destroyedEntity = destroyRecord.GetValue(KEY, -1);
            return !GameModel.IsLocalPlayersCard(destroyedEntity);
        }

        /// <summary>
        /// Only the record type is checked here. Every per-record condition is checked in
        /// IsRelevant.
        /// </summary>
        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }
    }
}
