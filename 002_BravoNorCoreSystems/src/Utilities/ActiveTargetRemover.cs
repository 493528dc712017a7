/*
 * Removes a card id from the target lists of every entity that has an ActiveTargets component,
 * using one query held for the lifetime of the remover. The method is virtual, so a subclass can
 * replace it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
    public class ActiveTargetRemover
    {
        private readonly EntityQuery ActiveTargetQuery = new HasComponentQuery(typeof(ActiveTargets));

        [Inject]
        public EntityFinder Finder { private get; set; }

        public virtual void RemoveFromActiveTargets(int cardId)
        {
            foreach (Entity entity in Finder.FindEntities(ActiveTargetQuery))
            {
                ActiveTargets targets = entity.GetComponent<ActiveTargets>();
                targets.TargetIds.Remove(cardId);
            }
        }
    }
}
