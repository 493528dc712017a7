/*
 * Removes expired buffs from an entity's Attack value and writes the resulting attack change to
 * history as an AttackBuffExpirationRecord.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public class AttackBuffRemover : BuffRemover
    {
        [Inject]
        public History History{ private get; set; }

        public void RemoveBuffsAndRecordInHistory(Entity entity, IntModifierMatcher matcher)
        {
            var attack = entity.GetComponent<Attack>();

            // Entities without an Attack component are skipped silently.
            if (attack != null)
            {
                RemoveBuffsAndRecordInHistory(attack.AttackValue, entity, matcher);
            }
        }

        protected override void RecordBuffExpiration(Entity entity, int buffAmount)
        {
            var record = History.AddRecord<AttackBuffExpirationRecord>();
            record.EntityId = entity.Id;
            // AttackDelta is the value after removal minus the value before, so an expiring +2
            // buff gives -2.
            record.AttackDelta = buffAmount;
        }
    }
}
