/*
 * Derives an entity's faction: an entity with a Plants component is Plants, and every other entity
 * is Zombies.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

public static class EntityExtensions
{
    public static FactionType GetFaction(this Entity entity)
    {
        FactionType faction = entity.HasComponent<Plants>() ? FactionType.Plants : FactionType.Zombies;
        return faction;
    }
}
