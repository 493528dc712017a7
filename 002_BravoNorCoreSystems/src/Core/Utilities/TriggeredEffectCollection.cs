using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Holds the effects made by triggers, grouped by the firing that made them, until
    /// TriggeredEffectQueuingSystem queues them at the next group change.
    /// </summary>
    public class TriggeredEffectCollection
    {
        private readonly Dictionary<TriggerData, List<Effect>> TriggeredEffects = new Dictionary<TriggerData, List<Effect>>();

        public void Add(TriggerData triggerData, Effect effect)
        {
            List<Effect> effects;
            if (!TriggeredEffects.TryGetValue(triggerData, out effects))
            {
                effects = new List<Effect>();
                TriggeredEffects.Add(triggerData, effects);
            }

            effects.Add(effect);
        }

        /// <summary>
        /// The live dictionary, not a copy.
        /// </summary>
        public Dictionary<TriggerData, List<Effect>> GetTriggeredEffects()
        {
            return TriggeredEffects;
        }

        /// <summary>
        /// The trigger data go back to the pool; the effects do not, since by now they are queued.
        /// </summary>
        public void Clear(InstanceManager instances)
        {
            foreach (TriggerData triggerData in TriggeredEffects.Keys)
            {
                instances.Return(triggerData);
            }

            TriggeredEffects.Clear();
        }
    }
}
