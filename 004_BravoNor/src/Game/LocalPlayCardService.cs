using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Plays a card from hand in the player's play phase, as the play-card validator allows.
    /// </summary>
    public class LocalPlayCardService : LocalService, PlayCardService
    {
        [Inject]
        public ValidatorFactory ValidatorFactory { private get; set; }

        protected override ServiceFailure Apply(Play play)
        {
            Validator validator = ValidatorFactory.CreatePlayCardValidator();
            ServiceFailure failure = validator.Validate(play);
            // The validator goes back to the pool before the early return, so no path keeps it.
            Instances.Return(validator);
            if (failure != ServiceFailure.DidNotFail)
            {
                return failure;
            }

            PlayCardEffect effect = Instances.Acquire<PlayCardEffect>();
            // The card is both target and source of its own play effect.
            effect.TargetId = play.CardId;
            effect.SourceId = play.CardId;
            effect.PlayerId = play.PlayerId;
            effect.SelectedTargetIds.AddRange(play.Targets);
            effect.OrderInTargetLocation = play.OrderInTargetLocation;
            // Queued at the front but not processed here, unlike the concede.
            Effects.InterruptQueue(effect);
            return ServiceFailure.DidNotFail;
        }
    }
}
