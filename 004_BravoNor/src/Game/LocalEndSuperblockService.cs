using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Keeps the drawn superpower in hand: the superblock phase ends without a play.
    /// </summary>
    public class LocalEndSuperblockService : LocalService, EndSuperblockService
    {
        protected override ServiceFailure Apply(Play play)
        {
            ServiceFailure failure;
            SuperblockPhaseBlockingEffect phase = GetBlockingEffectFor<SuperblockPhaseBlockingEffect>(play.PlayerId, out failure);
            if (phase == null)
            {
                return failure == ServiceFailure.NoBlockingEffect ? ServiceFailure.NotSuperblockPhase : failure;
            }
            phase.Resolve();
            return ServiceFailure.DidNotFail;
        }
    }
}
