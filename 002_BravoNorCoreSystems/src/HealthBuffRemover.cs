/*
 * Removes expired buffs from an entity's maximum health and writes the change to history as a
 * HealthBuffExpirationRecord.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public class HealthBuffRemover : BuffRemover
    {
        [Inject]
        public History History{ private get; set; }

        public void RemoveBuffsAndRecordInHistory(Entity entity, IntModifierMatcher matcher)
        {
            var health = entity.GetComponent<Health>();
            
            if (health != null)
            {
                // The buffs live on MaxHealth, so the recorded delta is a change in maximum
                // health.
                RemoveBuffsAndRecordInHistory(health.MaxHealth, entity, matcher);
            }
        }

        protected override void RecordBuffExpiration(Entity entity, int buffAmount)
        {
            var record = History.AddRecord<HealthBuffExpirationRecord>();
            record.EntityId = entity.Id;
            // The delta is the new value minus the old, so an expiring +3 health buff gives -3.
            record.HealthDelta = buffAmount;
        }
    }
}
