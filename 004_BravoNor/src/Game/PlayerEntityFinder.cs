using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    /// <summary>
    /// Finds player entities of the injected model.
    /// </summary>
    public class PlayerEntityFinder
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        /// <summary>
        /// The entity id of the player whose PlayerIdData carries the given player id, or
        /// Entity.INVALID_ID when no entity does.
        /// </summary>
        public virtual int FindPlayerEntityIdByStringId(string playerId)
        {
            foreach (var entity in EntityModel.GetAllEntities())
            {
                var idData = entity.GetComponent<PlayerIdData>();
                if (idData != null && idData.PlayerId == playerId)
                {
                    return idData.EntityId != Entity.INVALID_ID ? idData.EntityId : entity.Id;
                }
            }
            return Entity.INVALID_ID;
        }

        public virtual List<Entity> FindPlayerEntities()
        {
            return FindPlayerEntitiesWithComponent(typeof(Player));
        }

        public virtual List<Entity> FindPlayerEntitiesOfFaction(FactionType faction)
        {
            List<Entity> players = FindPlayerEntities();
            if (faction != FactionType.All)
            {
                Type marker = faction == FactionType.Plants ? typeof(Plants) : typeof(Zombies);
                players.RemoveAll(player => !player.HasComponent(marker));
            }
            return players;
        }

        /// <summary>
        /// The players that also carry the given component.
        /// </summary>
        public virtual List<Entity> FindPlayerEntitiesWithComponent(Type componentType)
        {
            List<Entity> players = new List<Entity>();
            foreach (var entity in EntityModel.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && entity.HasComponent(componentType))
                {
                    players.Add(entity);
                }
            }
            return players;
        }

        /// <summary>
        /// The id of the first player not of the given faction, or Entity.INVALID_ID.
        /// </summary>
        public virtual int GetOpponentId(FactionType localFaction)
        {
            Type marker = localFaction == FactionType.Plants ? typeof(Plants) : typeof(Zombies);
            foreach (Entity player in FindPlayerEntities())
            {
                if (!player.HasComponent(marker))
                {
                    return player.Id;
                }
            }
            return Entity.INVALID_ID;
        }
    }
}
