using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// The player keeps its hand; the mulligan ends once no player is left to finish it.
    /// </summary>
    public class LocalEndMulliganService : LocalService, EndMulliganService
    {
        protected override ServiceFailure Apply(Play play)
        {
            Effect front = Effects.Peek();
            // Only valid while the mulligan blocking effect is at the front of the queue.
            if (!(front is MulliganPhaseBlockingEffect))
            {
                return ServiceFailure.NotMulliganPhase;
            }
            Entity player = Model.GetEntityById(play.PlayerId);
            if (player == null || !player.HasComponent<Mulligan>())
            {
                return ServiceFailure.WrongPlayer;
            }
            player.RemoveComponent<Mulligan>();
            foreach (int cardId in GameStateUtils.GetHandCardsForPlayer(player.Id))
            {
                // The kept cards lose InitialDraw, so none of them can be sent back later.
                Model.GetEntityById(cardId).RemoveComponent<InitialDraw>();
            }

            // The phase stays open while any player still has Mulligan. Only the last player to
            // finish resolves the blocking effect.
            foreach (Entity entity in Model.GetAllEntities())
            {
                if (entity.HasComponent<Player>() && entity.HasComponent<Mulligan>())
                {
                    return ServiceFailure.DidNotFail;
                }
            }
            front.Resolve();
            return ServiceFailure.DidNotFail;
        }
    }
}
