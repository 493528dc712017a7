/*
 * Records zone entity ids as a list of ints, so one entity can list several; reset empties it and
 * deep copy replaces its contents with the source's ids.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class OneTimeEffectZoneElement : Component
    {
        public readonly List<int> OneTimeEffectZoneIds = new List<int>();

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            OneTimeEffectZoneIds.Clear();
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            OneTimeEffectZoneIds.Clear();

            OneTimeEffectZoneIds.AddRange( ( (OneTimeEffectZoneElement) source ).OneTimeEffectZoneIds );
        }
    }
}
