/*
 * Orders effects by their targets. Effects on the same target keep SortingIndex order, and
 * otherwise the target entities are compared by location.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectByTargetSorter : Comparer<Effect>
    {
        [Inject]
        public LocationSorter LocationSorter { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        public override int Compare(Effect effect1, Effect effect2)
        {
            if (effect1.TargetId == effect2.TargetId)
            {
                return effect1.SortingIndex.CompareTo(effect2.SortingIndex);
            }

            Entity entity1 = Model.GetEntityById(effect1.TargetId);
            // Checked before entity2, so when neither target exists, effect1 still sorts first.
            if (entity1 == null)
            {
                return -1;
            }

            Entity entity2 = Model.GetEntityById(effect2.TargetId);
            if (entity2 == null)
            {
                // A missing target therefore sorts ahead of an existing one.
                return 1;
            }

            return LocationSorter.Compare(entity1, entity2);
        }
    }
}
