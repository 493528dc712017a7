using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// The player gives up at any point of the match and loses it.
    /// </summary>
    public class LocalConcedeService : LocalService, ConcedeService
    {
        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            Entity player = Model.GetEntityById(play.PlayerId);
            if (player == null)
            {
                // An id with no entity is refused before anything is queued.
                return ServiceFailure.WrongPlayer;
            }
            ConcedeEffect concede = Instances.Acquire<ConcedeEffect>();
            concede.TargetId = player.Id;
            // The concede goes to the front of the queue and is processed at once, so the loss
            // check sees its result.
            Effects.InterruptQueue(concede);
            Processor.ProcessEffects(Effects);
            LossProccessor.ProcessPotentialLoss(player);
            return ServiceFailure.DidNotFail;
        }
    }
}
