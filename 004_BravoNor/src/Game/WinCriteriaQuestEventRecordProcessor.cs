using System;
using BravoNor.Core.Data;
using BravoNor.Quests;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    /// <summary>
    /// Adds one unit of quest progress when a match ends in a local win that fits the configured
    /// mode, faction, color and hero.
    /// </summary>
    public class WinCriteriaQuestEventRecordProcessor : DataBagRecordProcessor
    {
        public WinCriteriaQuestEventConfig Config;

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public RecordQuestProgressSignal RecordQuestProgressSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }

        /// <summary>
        /// Progress is always one per relevant record; the amount is never taken from the record.
        /// </summary>
        public void ProcessRecord(DataBagRecord record)
        {
            if (IsRelevant(record))
            {
                RecordQuestProgressSignal.Dispatch(Config, 1);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so CanProgress is only asked once
        /// every cheaper check has passed.
        /// </summary>
        public bool IsRelevant(DataBagRecord record)
        {
            return ProcessesType(record.RecordType)
                && QuestProvider.IsActive(Config.QuestId)
                // Some record types end up the same for you even if you lose, so make sure we won somehow
                && LocalPlayerDidntLose(record) && MatchesCriteria()
                // Do a final check on quest utils to ensure that this quest can progress in the current context
                && QuestUtils.CanProgress(Config.QuestId);
        }

        /// <summary>
        /// Each criterion set to its "any" value (NONE, Nothing, empty hero id) is skipped; every
        /// set criterion must match.
        /// </summary>
        public bool MatchesCriteria()
        {
            if ((Config.GameType == GameType.PVE && MatchType.IsPvp())
                || (Config.GameType == GameType.PVP && !MatchType.IsPvp()))
            {
                return false;
            }

            if (Config.Faction != FactionType.All && GameModel.GetLocalPlayerFaction() != Config.Faction)
            {
                return false;
            }

            // Color is a bit flag, so sharing any one color with the selected hero is enough.
            if (Config.Color != 0)
            {
                var heroConfig = HeroDataService.GetHero(GameConfig.PlayerSelectionData.HeroId);
                if ((heroConfig.Colors & Config.Color) == 0)
                {
                    return false;
                }
            }

            if (Config.HeroId != String.Empty && GameConfig.PlayerSelectionData.HeroId != Config.HeroId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The record's target id names the loser; the local player has not lost when that id is
        /// someone else.
        /// </summary>
        public bool LocalPlayerDidntLose(DataBagRecord loseRecord)
        {
            var playerId = loseRecord.GetEntityId( RecordKey.TargetId );
            return !GameModel.IsLocalPlayer(playerId);
        }

        /// <summary>
        /// Only match-end records count; any other type is never relevant.
        /// </summary>
        public bool ProcessesType(RecordType type)
        {
            return type == RecordType.LoseRecord
                   || type == RecordType.ConcedeRecord;
        }
    }
}
