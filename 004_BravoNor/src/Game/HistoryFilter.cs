/*
 * Queries the game history's record list from a given index onward, with a different stopping rule
 * per query. Some queries collect a contiguous run and stop at the first record that breaks it,
 * others scan to the end and keep every match. The ability-group query yields a pooled list from
 * the InstanceManager and stops at a change of source card, ability group, or a repeated ability
 * start; the other queries return plain lists or single records. FindFirstRecordOfType also stores
 * where it found its result in FoundPositionInHistory for the caller to read afterwards.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class HistoryFilter
    {
        public HistoryFilter() { }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public EffectEntityUtils EffectEntityUtils { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public EntityModel Entities { private get; set; }

        [Inject]
        public LocalCardChecker LocalCardChecker { private get;  set; }

        public virtual List<T> FilterRecordsByType<T>(int startingIndexInHistory) where T : class,Record
        {
            List<T> foundRecords = new List<T>();

            var records = History.GetRecords();
            // A record of another type ends the scan: with records [T, T, other, T] and start 0,
            // only the first two come back; a start index at or past the end gives an empty list.
            for (int i = startingIndexInHistory; i < records.Count; i++)
            {
                T record = records[i] as T;
                if (record == null)
                {
                    break;
                }

                foundRecords.Add(record);
            }
            return foundRecords;
        }

        /// <summary>
        /// Set only when FindFirstRecordOfType finds a record; a null result leaves the previous
        /// value in place.
        /// </summary>
        public virtual int FoundPositionInHistory { get; private set; }

        public virtual T FindFirstRecordOfType<T>(int startingIndexInHistory) where T : class, Record
        {
            int startingIndex = startingIndexInHistory;

            var records = History.GetRecords();
            // Unlike FilterRecordsByType, non-matching records are skipped rather than ending the
            // search.
            for (int i = startingIndex; i < records.Count; i++)
            {
                var record = records[i] as T;
                if (record != null)
                {
                    FoundPositionInHistory = i;
                    return record;
                }
            }
            return null;
        }

        public virtual PoolableList<DataBagRecord> FilterRecordsByAbilityGroupId(int sourceCardId, int effectEntityId, int startingIndex, int abilityGroupId)
        {
            // The list comes from the instance pool, so the caller owns it once it is returned.
            var records = InstanceManager.Acquire<PoolableList<DataBagRecord>>(true);

            var historyRecords = History.GetRecords();
            for (int i = startingIndex; i < historyRecords.Count; i++)
            {
                // Records that are not data bags, have no effect entity id (-1) or belong to a
                // continuous effect are skipped and do not end the run.
                DataBagRecord record = historyRecords[i] as DataBagRecord;
                if (record == null)
                {
                    continue;
                }

                int recordEffectEntityId = record.GetEntityId(RecordKey.EffectEntityId);
                if (recordEffectEntityId == -1)
                {
                    continue;
                }

                bool isContinuousEffect = IsContinuousEffect(recordEffectEntityId);
                if (isContinuousEffect)
                {
                    continue;
                }

                // A record from a different source card, a different ability group, or a second
                // start of an ability already collected ends the run.
                int recordAttackerId = record.GetEntityId(RecordKey.SourceId);
                bool hasDifferentAttacker = sourceCardId != recordAttackerId;
                if (hasDifferentAttacker)
                {
                    break;
                }

                bool hasDifferentAbilityGroup = IsDifferentAbilityGroup(recordEffectEntityId, abilityGroupId);
                if (hasDifferentAbilityGroup)
                {
                    break;
                }

                bool hasRecurringAbilityStart = IsRecurringAbilityStart(record, records);
                if (hasRecurringAbilityStart)
                {
                    break;
                }

                records.Add(record);
            }
            return records;
        }

        /// <summary>
        /// A triggered or redirect ability start counts as recurring when a collected record
        /// already has the same effect entity id; the check scans the collected list linearly.
        /// </summary>
        private bool IsRecurringAbilityStart(DataBagRecord abilityStartRecord, IEnumerable<DataBagRecord> recordList)
        {
            if (!(abilityStartRecord is TriggeredAbilityStartRecord) && !(abilityStartRecord is RedirectAbilityStartRecord))
            {
                return false;
            }

            int recordEffectEntityId = abilityStartRecord.GetEntityId(RecordKey.EffectEntityId);

            foreach (var recordInList in recordList)
            {
                int recordEffectEntityIdInList = recordInList.GetEntityId(RecordKey.EffectEntityId);
                if (recordEffectEntityId == recordEffectEntityIdInList)
                {
                    return true;
                }
            }

            return false;
        }

        public virtual Record GetNextRecord(int currentIndex)
        {
            var history = History.GetRecords();
            int nextIndex = currentIndex + 1;
            // Returns null when currentIndex is the last index or beyond.
            if (history.Count <= nextIndex)
            {
                return null;
            }
            
            return history[currentIndex + 1];
        }

        public virtual List<EffectRecord> FilterAssociatedRecords(EffectRecord sourceRecord, int startIndex = 0)
        {
            List<EffectRecord> associatedRecords = new List<EffectRecord>();

            var records = History.GetRecords();
            // Matches need not be contiguous: every EffectRecord from startIndex on with the same
            // effect group and source id is kept.
            for (int i = startIndex; i < records.Count; i++)
            {
                if (IsAssociated(sourceRecord, records[i]))
                {
                    associatedRecords.Add((EffectRecord)records[i]);
                }
            }

            return associatedRecords;
        }

        private bool IsAssociated(EffectRecord sourceRecord, Record record)
        {
            var effectRecord = record as EffectRecord;
            if (effectRecord == null)
            {
                return false;
            }

            return effectRecord.EffectGroupId == sourceRecord.EffectGroupId && effectRecord.SourceId == sourceRecord.SourceId;
        }

        public virtual EffectRecord FindNextUnprocessedAttackRecordFromGroup(EffectRecord sourceRecord, HistoryProcessorModel model, int startIndex)
        {
            int i = startIndex;
            // The source's local or remote side is computed once; candidates must share it, be in
            // the same effect group and not yet be marked processed in the model.
            bool isCardLocal = LocalCardChecker.IsCardLocal(sourceRecord.SourceId);
            var records = History.GetRecords();
            for (; i < records.Count; i++)
            {
                EffectRecord current = records[i] as EffectRecord;
                if (current == null)
                {
                    continue;
                }

                bool sameEffectGroup = current.EffectGroupId == sourceRecord.EffectGroupId;
                bool isProcessed = model.IsRecordProcessed(current);
                if (sameEffectGroup && !isProcessed && IsSameSide(current, isCardLocal))
                {
                    return current;
                }
            }
            return null;
        }

        private bool IsSameSide(EffectRecord effectRecord, bool isLocal)
        {
            return LocalCardChecker.IsCardLocal(effectRecord.SourceId) == isLocal;
        }

        /// <summary>
        /// Effect entities that no longer exist count as the same group, and below as
        /// non-continuous, so their records stay in the run.
        /// </summary>
        private bool IsDifferentAbilityGroup(int recordEffectEntityId, int abilityGroupId)
        {
            return Entities.EntityExists(recordEffectEntityId) &&
                    !(EffectEntityUtils.GetAbilityGroupId(recordEffectEntityId) == abilityGroupId);
        }

        private bool IsContinuousEffect(int recordEffectEntityId)
        {
            return Entities.EntityExists(recordEffectEntityId) &&
                    EffectEntityUtils.IsContinuousEffect(recordEffectEntityId);
        }
    }
}
