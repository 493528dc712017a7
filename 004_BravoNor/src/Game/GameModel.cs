using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Per-match client model: which engine player entities are the local player and the
    /// opponent, where the match stands and the error that stopped it.
    /// </summary>
    public class GameModel
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public int LocalPlayerId { get; set; }

        public int OpponentPlayerId { get; set; }

        public GameState GameState { get; set; }

        public GameError GameError { get; private set; }

        public void SetErrorState(GameError error)
        {
            GameError = error;
            GameState = GameState.Error;
        }

        public bool IsLocalPlayer(int entityId)
        {
            return entityId == LocalPlayerId;
        }

        public bool IsLocalPlayer(Entity entity)
        {
            return entity != null && IsLocalPlayer(entity.Id);
        }

        /// <summary>
        /// A card belongs to the player named by its Owner component.
        /// </summary>
        public bool IsLocalPlayersCard(int cardId)
        {
            Owner owner = EntityModel.GetComponentByEntityId<Owner>(cardId);
            return owner != null && owner.OwnerId == LocalPlayerId;
        }

        public bool IsLocalPlayerPlants()
        {
            return GetLocalPlayerFaction() == FactionType.Plants;
        }

        public FactionType GetLocalPlayerFaction()
        {
            return GetFactionForPlayer(LocalPlayerId);
        }

        /// <summary>
        /// A player entity carries the Plants or the Zombies marker; All for one with neither.
        /// </summary>
        public FactionType GetFactionForPlayer(int playerId)
        {
            if (EntityModel.GetComponentByEntityId<Plants>(playerId) != null)
            {
                return FactionType.Plants;
            }
            if (EntityModel.GetComponentByEntityId<Zombies>(playerId) != null)
            {
                return FactionType.Zombies;
            }
            return FactionType.All;
        }
    }
}
