/*
 * Mulligan animation for a card swap. On start it looks up both card views and the local mulligan
 * screen, swaps the cards on screen and reports completion within OnStarted. As a result, CanYield
 * and IsCompleted turn true as soon as it starts. SetCardSwap must set both ids before it starts.
 */
using UnityEngine.UI;

namespace BravoNor.Game
{
    public class AllyMulliganCardAnimation : EffectAnimation, MulliganCardAnimation
    {
        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public CardViewDeleter CardDeleter { private get; set; }
        
        public int CardId;
        public int ReturnedCardId;

        private MulliganView MulliganUI;
        private bool AnimationsComplete;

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
            var returnedCard = EntityViewMapper.GetViewObject<CardView>(CardId);
            var newCard = EntityViewMapper.GetViewObject<CardView>(ReturnedCardId);

            MulliganUI = NonEntityViewMapper.GetViewObject<MulliganView>(NonEntityViewId.LocalMulliganScreen);

            // ReplaceCard receives the ReturnedCardId view before that view is deleted below; the
            // CardId view is then shown in hand.
            MulliganUI.ReplaceCard(newCard, returnedCard);

            returnedCard.ShowInHand();
            CardDeleter.DeleteCard(newCard);

            HandleAnimationComplete();
        }

        private void HandleAnimationComplete()
        {           
            AnimationsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        public void SetCardSwap(int cardId, int returnedCardId)
        {
            CardId = cardId;
            ReturnedCardId = returnedCardId;
        }
    }
}
