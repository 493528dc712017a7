/*
 * Removes expired buffs from a SunCounter's amount without writing any history.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems
{
    public class SunCountBuffRemover : BuffRemover
    {
        public void RemoveBuffs(Entity entity, IntModifierMatcher matcher)
        {
            var sunCounter = entity.GetComponent<SunCounter>();
            
            if (sunCounter != null)
            {
                // This calls the non-recording path, which is why the RecordBuffExpiration
                // override below is left empty.
                RemoveBuffs(sunCounter.Amount, matcher);
            }
        }

        protected override void RecordBuffExpiration(Entity entity, int buffAmount)
        {
        }
    }
}
