/*
 * Decides whether a recorded game event counts as one step on a play-cards quest, and if it does,
 * dispatches RecordQuestProgressSignal with the config and an amount of 1. ProcessesType hands
 * type filtering to the Trigger. ProcessRecord asks IsRelevant, which chains several checks: the
 * trigger matches, the quest is active, the card is the local player's, the faction fits, the
 * card's subtype, cost and kind match the config, and the quest can still progress. Config and
 * Trigger are public fields that the factory sets after getting the instance, so both must be set
 * before any record arrives.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using BravoNor.Quests;

namespace BravoNor.Game {
    public class PlayCardsQuestEventRecordProcessor : DataBagRecordProcessor {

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
        public SunCostCalculator SunCostCalculator { private get; set; }
        
        [Inject]
        public CardTypeUtils CardTypeUtils { private get; set; }
        
        public PlayCardsQuestEventConfig Config;
        public GameEventTrigger Trigger;

        /// <summary>
        /// Lets the record pipeline filter by record type before ShouldTrigger runs, so Trigger
        /// must already be set.
        /// </summary>
        public bool ProcessesType(RecordType type) {
            return Trigger.IsInterestedInThis(type);
        }

        /// <summary>
        /// Progress is always 1 per relevant record, whatever the record holds.
        /// </summary>
        public void ProcessRecord(DataBagRecord record) {
            if (IsRelevant(record)) {
                RecordQuestProgressSignal.Dispatch(Config, 1);
            }
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first false check. For example, when the quest is
        /// inactive, no entity lookup or cost calculation runs, and CanProgress is only reached
        /// after every card check has passed.
        /// </summary>
        public bool IsRelevant(DataBagRecord record) {
            return Trigger.ShouldTrigger(record) && 
                QuestProvider.IsActive(Config.QuestId) &&
                IsLocalPlayersCard(record) && 
                IsLocalFactionCompatibleWithConfig() && 
                MatchesCriteria(record) && 
                QuestUtils.CanProgress(Config.QuestId);
        }

        private bool IsLocalFactionCompatibleWithConfig() {
            // FactionType.All in the config accepts either faction.
            return Config.Faction == FactionType.All || Config.Faction == GameModel.GetLocalPlayerFaction();
        }

        private bool MatchesCriteria(DataBagRecord playRecord) {
            // A record without a CardId yields -1, and that value is passed on unchanged to the
            // entity and card-type lookups.
            int playedCardId = playRecord.GetValue(RecordKey.CardId, -1);
            // A card must pass all four filters, and each filter returns true when its config
            // field is switched off.
            return MatchesSubtype(playedCardId) && MatchesMaxCost(playedCardId) && MatchesMinCost(playedCardId) && MatchesFighterOrEffect(playedCardId);
        }

        private bool IsLocalPlayersCard(DataBagRecord playRecord) {
            int playedCardId = playRecord.GetValue(RecordKey.CardId, -1);
            return GameModel.IsLocalPlayersCard(playedCardId);
        }
        
        private bool MatchesSubtype(int playedCardId) {
            // A negative Subtype switches the subtype filter off.
            if (Config.Subtype < 0) {
                return true;
            }

            var entity = EntityModel.GetEntityById(playedCardId);
            var query = new SubtypeQuery {Subtype = Config.Subtype};
            return query.Matches(entity, null);
        }
        
        private bool MatchesMaxCost(int playedCardId) {
            // MaxCost below 0 disables this bound. Otherwise the bound is inclusive on the
            // calculated cost, not the raw SunCost: with MaxCost 3, a calculated cost of 3 passes
            // and 4 fails.
            if (Config.MaxCost >= 0) {
                var entity = EntityModel.GetEntityById(playedCardId);
                var cost = entity.GetComponent<SunCost>();
                int calculatedCost = SunCostCalculator.CalculateSunCost(cost);
                return calculatedCost <= Config.MaxCost;
            }

            return true;
        }

        private bool MatchesMinCost(int playedCardId) {
            // MinCost is an inclusive lower bound on the same calculated cost, and any negative
            // value disables it.
            if (Config.MinCost >= 0) {
                var entity = EntityModel.GetEntityById(playedCardId);
                var cost = entity.GetComponent<SunCost>();
                int calculatedCost = SunCostCalculator.CalculateSunCost(cost);
                return calculatedCost >= Config.MinCost;
            }

            return true;
        }

        /// <summary>
        /// FigtherOnly and EffectOnly are checked independently: with both set, a card must satisfy
        /// IsFighterCard and IsBurstCard alike, and with neither set, every card passes.
        /// </summary>
        private bool MatchesFighterOrEffect(int playedCardId) {
            if (Config.FigtherOnly && !CardTypeUtils.IsFighterCard(playedCardId)) {
                return false;
            }

            if (Config.EffectOnly && !CardTypeUtils.IsBurstCard(playedCardId)) {
                return false;
            }

            return true;
        }
    }
}
