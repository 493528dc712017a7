/*
 * Orders trigger data for queuing. Data whose effect entity's source is also the trigger's
 * original target come first. Ties between data from the same source follow the order of effect
 * entity ids listed in that source's EffectEntities. Otherwise the two source entities are
 * compared by location.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectEntityByIdSorter : Comparer<TriggerData>
    {
        [Inject]
        public LocationSorter LocationSorter { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        public override int Compare(TriggerData data1, TriggerData data2)
        {
            int sourceEntityId1 = GetSourceEntityIdFromEffectEntityId(data1.EffectEntityId);
            int sourceEntityId2 = GetSourceEntityIdFromEffectEntityId(data2.EffectEntityId);

            bool aIsSource = sourceEntityId1 == data1.OriginalTargetId;
            bool bIsSource = sourceEntityId2 == data2.OriginalTargetId;
            if (aIsSource != bIsSource)
            {
                // If only data1 comes from its own source, false.CompareTo(true) gives -1 and
                // data1 sorts first. The reverse case gives 1.
                return bIsSource.CompareTo(aIsSource);
            }

            bool areFromSameSource = sourceEntityId1 == sourceEntityId2;
            if (areFromSameSource)
            {
                return CompareByEffectEntityIndexOnSource(sourceEntityId1, data1, data2);
            }

            Entity sourceEntity1 = Model.GetEntityById(sourceEntityId1);
            Entity sourceEntity2 = Model.GetEntityById(sourceEntityId2);

            // Reached only for data from different sources that are equal on the self-target
            // check.
            return LocationSorter.Compare(sourceEntity1, sourceEntity2);
        }

        private int GetSourceEntityIdFromEffectEntityId(int effectEntityId)
        {
            Entity effectEntity = Model.GetEntityById(effectEntityId);
            EffectEntity effectEntityComponent = effectEntity.GetComponent<EffectEntity>();
            return effectEntityComponent.SourceId;
        }

        private int CompareByEffectEntityIndexOnSource(int sourceEntityId, TriggerData data1, TriggerData data2)
        {
            Entity sourceEntity = Model.GetEntityById(sourceEntityId);
            EffectEntities effectEntities = sourceEntity.GetComponent<EffectEntities>();

            // FindIndex yields -1 for an id that is not in the list, which sorts that data before
            // any listed one.
            int sourceData1Index = effectEntities.EntityIds.FindIndex((int effectEntityId) => effectEntityId == data1.EffectEntityId);
            int sourceData2Index = effectEntities.EntityIds.FindIndex((int effectEntityId) => effectEntityId == data2.EffectEntityId);

            return sourceData1Index.CompareTo(sourceData2Index);
        }
    }
}
