/*
 * Swaps one card in the opponent's hand during a mulligan without visible motion. SetCardSwap
 * supplies the incoming and returned card ids. On start, the incoming card is queued in the hand,
 * the returned card is removed and deleted, and the new card is placed at the hand's predraw
 * position and hidden. The animation then completes at once.
 */
namespace BravoNor.Game
{
    public class OpponentMulliganCardAnimation : EffectAnimation, MulliganCardAnimation
    {
        public int CardId;
        public int ReturnedCardId;

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public CardViewDeleter CardDeleter { private get; set; }

        private HandView OpponentHand;
        private bool AnimationsComplete;
        private CardView NewCard;
        private CardView ReturnedCard;
        public override bool CanYield()
        {
            return AnimationsComplete;
        }

        public override bool IsCompleted()
        {
            return AnimationsComplete;
        }

        protected override void OnStarted()
        {
            SwapCardsInHand();
            OpponentHand.SetToPredrawPosition(NewCard);
            NewCard.HideInHand();
            HandleAnimationComplete();
        }

        private void SwapCardsInHand()
        {
            // Throws ViewMapException if no HandView is registered for OpponentHand.
            OpponentHand = NonEntityViewMapper.GetViewObject<HandView>(NonEntityViewId.OpponentHand);
            NewCard = EntityViewMapper.GetViewObject<CardView>(CardId);
            ReturnedCard = EntityViewMapper.GetViewObject<CardView>(ReturnedCardId);
            OpponentHand.AddCardToBeDrawn(NewCard);
            // The returned card leaves the hand before CardDeleter removes it, so the hand no
            // longer lists it.
            OpponentHand.RemoveFromHand(ReturnedCard);
            CardDeleter.DeleteCard(ReturnedCard);
        }

        private void HandleAnimationComplete()
        {
            // The flag is set before CompleteSignal so that CanYield and IsCompleted already
            // report true to its listeners.
            AnimationsComplete = true;
            CompleteSignal.Dispatch(this);
        }
        
        /// <summary>
        /// Must be called before the animation starts, since OnStarted reads both ids.
        /// </summary>
        public virtual void SetCardSwap(int cardId, int returnedCardId)
        {
            CardId = cardId;
            ReturnedCardId = returnedCardId;
        }
    }
}
