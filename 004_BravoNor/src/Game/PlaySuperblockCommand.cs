/*
 * Routes a finished drag of a superblock card either to keeping it or to playing it. A gesture
 * counts as a keep only when it targets the local player's hand entity and the source card is
 * currently among the cards in that hand's superblock hand view. Anything else, including a
 * missing local player entity, dispatches the play signal with the same gesture data.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class PlaySuperblockCommand : HeroesCommand
    {
        [Inject] public EntityGestureData EntityGestureData { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public PlaySuperblockCardSignal PlaySuperblockCardSignal { private get; set; }
        [Inject] public KeepSuperblockCardSignal KeepSuperblockCardSignal { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public EntityViewMapper EntityViewMapper { private get; set; }

        public override void Execute()
        {
            // -1 means no target: the gesture stays unhandled and neither signal fires.
            if (EntityGestureData.TargetEntity == -1)
            { return; }

            EntityGestureData.Handled = true;

            var isMovingCardToHand = IsMovingCardToHand();
            if (isMovingCardToHand)
            {
                KeepSuperblockCardSignal.Dispatch(EntityGestureData);
            }
            else
            {
                PlaySuperblockCardSignal.Dispatch(EntityGestureData);
            }
        }

        private bool IsMovingCardToHand()
        {
            var localPlayerEntity = EntityModel.GetEntityById(GameModel.LocalPlayerId);
            if (null == localPlayerEntity)
            {
                return false;
            }

            var localHandEntity = PlayerUtils.GetHandEntityFromPlayer(localPlayerEntity, EntityModel);
            // The hand is matched by entity id, so a drop onto any other entity counts as a play.
            var isTargetHand = EntityGestureData.TargetEntity == localHandEntity.Id;

            if (!isTargetHand)
            {
                return false;
            }

            var isSourceInSuperblock = IsSourceInSuperblockHandView(localHandEntity);

            return isSourceInSuperblock;
        }

        private bool IsSourceInSuperblockHandView(Entity localHandEntity)
        {
            var handView = EntityViewMapper.GetViewObject<HandView>(localHandEntity.Id);
            var superblockHandView = handView.GetSuperblockHand();
            var isSourceInSuperblockHandView = false;

            var cardsInSuperblock = superblockHandView.GetCardsInHand();
            // Every card is checked with no early exit. The result is true if any card matches the
            // source id, and false for an empty superblock hand.
            foreach (var cardView in cardsInSuperblock)
            {
                if (cardView.GetCardEntityId() == EntityGestureData.SourceEntity)
                {
                    isSourceInSuperblockHandView = true;
                }
            }

            return isSourceInSuperblockHandView;
        }
    }
}
