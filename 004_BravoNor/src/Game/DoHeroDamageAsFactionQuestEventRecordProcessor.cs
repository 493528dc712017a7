/*
 * Turns damage records into quest progress for damage that the local player's cards deal to the
 * opponent's player entity. A record counts when all of these hold: the trigger accepts it, the
 * quest is active and can progress, the source is a local card, the target id equals the
 * opponent's id, and the configured faction is All or the local player's faction. The progress
 * added equals the record's DamageAmount. Config and Trigger are public fields that the factory
 * sets after injection, so both must be set before use.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Quests;

namespace BravoNor.Game
{
    public class DoHeroDamageAsFactionQuestEventRecordProcessor : DataBagRecordProcessor
    {
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        [Inject]
        public RecordQuestProgressSignal RecordQuestProgressSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        public DoHeroDamageAsFactionQuestEventConfig Config;
        public GameEventTrigger Trigger;

        public bool ProcessesType(RecordType type)
        {
            return Trigger.IsInterestedInThis(type);
        }

        public void ProcessRecord(DataBagRecord record)
        {
            if (IsRelevant(record))
            {
                const RecordKey KEY = RecordKey.DamageAmount;
                // A record without an amount dispatches 0 progress. A 5-damage record adds 5.
                int amount = record.GetValue(KEY, 0);
                RecordQuestProgressSignal.Dispatch(Config, amount);
            }
        }

        private bool IsRelevant(DataBagRecord record)
        {
            return Trigger.ShouldTrigger(record)
                   && QuestProvider.IsActive(Config.QuestId)
                   && IsDamageSourceLocal(record)
                   && IsDamageTargetOpponentPlayer(record)
                   && IsLocalFactionCompatibleWithConfig()
                   && QuestUtils.CanProgress(Config.QuestId);
        }

        private bool IsLocalFactionCompatibleWithConfig()
        {
            // FactionType.All accepts any local faction. Any other configured faction blocks
            // progress unless it equals the local player's faction.
            return Config.Faction == FactionType.All || Config.Faction == GameModel.GetLocalPlayerFaction();
        }

        private bool IsDamageSourceLocal(DataBagRecord damageRecord)
        {
            const RecordKey KEY = RecordKey.SourceId;
            // A missing source id defaults to -1 and is passed to IsLocalPlayersCard as is.
            int source = damageRecord.GetValue(KEY, -1);
            return GameModel.IsLocalPlayersCard(source);
        }

        private bool IsDamageTargetOpponentPlayer(DataBagRecord damageRecord)
        {
            const RecordKey KEY = RecordKey.TargetId;
            int target = damageRecord.GetValue(KEY, -1);
            // The opponent is found from the local player's faction, and only an exact id match
            // counts. Damage to any other target gives no progress.
            int opponentId = PlayerEntityFinder.GetOpponentId(GameModel.GetLocalPlayerFaction());
            return target == opponentId;
        }
    }
}
