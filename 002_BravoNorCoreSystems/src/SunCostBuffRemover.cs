/*
 * Removes expired buffs from an entity's SunCost and writes the cost change to history as a
 * ModifySunCostRecord.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public class SunCostBuffRemover : BuffRemover
    {
        [Inject]
        public History History{ private get; set; }

        public void RemoveBuffsAndRecordInHistory(Entity entity, IntModifierMatcher matcher)
        {
            var sunCost = entity.GetComponent<SunCost>();

            if (sunCost != null)
            {
                // Entities without a SunCost component are skipped, and nothing is recorded for
                // them.
                RemoveBuffsAndRecordInHistory(sunCost.SunCostValue, entity, matcher);
            }
        }

        protected override void RecordBuffExpiration(Entity entity, int buffAmount)
        {
            var record = History.AddRecord<ModifySunCostRecord>();
            record.TargetId = entity.Id;
            // The delta is the new cost minus the old, so an expiring -1 cost reduction gives +1.
            record.SunCostDelta = buffAmount;
        }
    }
}
