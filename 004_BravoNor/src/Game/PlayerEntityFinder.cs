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
    }
}
