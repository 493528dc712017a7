using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public class TriggeredEffectTargetChooser
    {
        [Inject]
        public MtRandom Rng { private get; set; }

        /// <summary>
        /// A random selection narrows the targets in place to NumTargets of them (at least one),
        /// drawn with the match's seeded generator; the rest keep their order. All and Manual
        /// selections, and a null filter, keep every target: a manual choice is made later by the
        /// player.
        /// </summary>
        public void ChooseTargets(PrimaryTargetFilter filter, List<Entity> targets)
        {
            if (filter == null || filter.SelectionType != TargetSelectionType.Random)
            {
                return;
            }

            int numTargets = Math.Max(1, filter.NumTargets);
            while (targets.Count > numTargets)
            {
                targets.RemoveAt(Rng.Next(targets.Count));
            }
        }
    }
}
