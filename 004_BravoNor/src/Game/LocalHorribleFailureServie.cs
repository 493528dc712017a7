using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// A match that can no longer go on is lost by the player whose client failed.
    /// </summary>
    public class LocalHorribleFailureServie : LocalService, HorribleFailureService
    {
        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            Entity player = Model.GetEntityById(play.PlayerId);
            if (player == null)
            {
                return ServiceFailure.WrongPlayer;
            }
            LossProccessor.ProcessPotentialLoss(player);
            return ServiceFailure.DidNotFail;
        }
    }
}
