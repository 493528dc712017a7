using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class TriggeredEffectTargetScoper
    {
        /// <summary>
        /// A sorted scope keeps, in place, only the targets that share the lowest or highest value
        /// of the sorted stat; for example "the highest-health plant" keeps every plant tied for
        /// the most health. Targets without that stat drop out. Other scopes and a null filter
        /// keep every target.
        /// </summary>
        public void FilterTargets(PrimaryTargetFilter filter, List<Entity> targets)
        {
            if (filter == null || filter.TargetScopeType != TargetScopeType.Sorted ||
                filter.TargetScopeSortValue == TargetScopeSortValue.None ||
                filter.TargetScopeSortMethod == TargetScopeSortMethod.None)
            {
                return;
            }

            targets.RemoveAll(target => GetValue(target, filter.TargetScopeSortValue) == null);
            if (targets.Count == 0)
            {
                return;
            }

            int best = GetValue(targets[0], filter.TargetScopeSortValue).Value;
            foreach (Entity target in targets)
            {
                int value = GetValue(target, filter.TargetScopeSortValue).Value;
                bool isBetter = filter.TargetScopeSortMethod == TargetScopeSortMethod.Highest
                    ? value > best
                    : value < best;
                if (isBetter)
                {
                    best = value;
                }
            }

            targets.RemoveAll(target => GetValue(target, filter.TargetScopeSortValue).Value != best);
        }

        private static int? GetValue(Entity target, TargetScopeSortValue sortValue)
        {
            if (sortValue == TargetScopeSortValue.Attack)
            {
                Attack attack = target.GetComponent<Attack>();
                return attack == null ? null : attack.CalculateAttack();
            }

            Health health = target.GetComponent<Health>();
            return health == null ? null : health.CalculateHealth();
        }
    }
}
