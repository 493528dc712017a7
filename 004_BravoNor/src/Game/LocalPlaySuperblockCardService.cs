using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Plays the superpower drawn by a block, for free, during the superblock phase.
    /// </summary>
    public class LocalPlaySuperblockCardService : LocalService, PlaySuperblockCardService
    {
        /// <summary>
        /// The superblock phase must be blocking for this player, and the card must be the one the
        /// block drew.
        /// </summary>
        protected override ServiceFailure Apply(Play play)
        {
            ServiceFailure failure;
            SuperblockPhaseBlockingEffect phase = GetBlockingEffectFor<SuperblockPhaseBlockingEffect>(play.PlayerId, out failure);
            if (phase == null)
            {
                // A missing superblock phase is reported as NotSuperblockPhase; any other lookup
                // failure passes through unchanged.
                return failure == ServiceFailure.NoBlockingEffect ? ServiceFailure.NotSuperblockPhase : failure;
            }
            // The card must match the drawn card and still be in the hand; failing either check
            // gives NotASuperblockCard.
            if (play.CardId != phase.DrawnCardId || !GameStateUtils.GetHandCardsForPlayer(play.PlayerId).Contains(play.CardId))
            {
                return ServiceFailure.NotASuperblockCard;
            }

            PlaySuperblockCardEffect effect = Instances.Acquire<PlaySuperblockCardEffect>();
            effect.TargetId = play.CardId;
            // The card is both the source and the target of its own play.
            effect.SourceId = play.CardId;
            Effects.InterruptQueue(effect);
            return ServiceFailure.DidNotFail;
        }
    }
}
