using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// Finds the places cards are played to: the lanes, in combat order, and the zone of one-time
    /// effects.
    /// </summary>
    public class PlayableLocationEntityFinder
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public List<Entity> FindLaneEntities()
        {
            // Holds only entities that have a Lane component.
            List<Entity> lanes = new List<Entity>();
            foreach (Entity entity in EntityModel.GetAllEntities())
            {
                if (entity.HasComponent<Lane>())
                {
                    lanes.Add(entity);
                }
            }
            // Sorted by CombatOrderIndex in ascending order, so the lowest index comes first.
            lanes.Sort((a, b) => a.GetComponent<Lane>().CombatOrderIndex.CompareTo(b.GetComponent<Lane>().CombatOrderIndex));
            return lanes;
        }

        /// <summary>
        /// Returns the first entity with OneTimeEffectZone, or null if there is none.
        /// </summary>
        public Entity FindOneTimeEffectZoneEntity()
        {
            foreach (Entity entity in EntityModel.GetAllEntities())
            {
                if (entity.HasComponent<OneTimeEffectZone>())
                {
                    return entity;
                }
            }
            return null;
        }
    }
}
