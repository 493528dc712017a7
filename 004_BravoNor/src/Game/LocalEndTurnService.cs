using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Ends the player's play phase: the blocking effect of the phase resolves.
    /// </summary>
    public class LocalEndTurnService : LocalService, EndTurnService
    {
        protected override ServiceFailure Apply(Play play)
        {
            Effect front = Effects.Peek();
            if (!GameStateUtils.IsEffectPlayCardPhase(front))
            {
                return ServiceFailure.CantEndTurn;
            }
            if (front.TargetId != play.PlayerId)
            {
                return ServiceFailure.WrongPlayer;
            }
            front.Resolve();
            return ServiceFailure.DidNotFail;
        }
    }
}
