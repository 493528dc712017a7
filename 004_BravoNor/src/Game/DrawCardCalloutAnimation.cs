/*
 * Runs a single card draw that halts for a narrator message. The draw animation is set to pause
 * once idle. At that point the message is shown beside the card, a dismisser starts waiting and
 * screen input is blocked. Dismissal hides the message; when the message completes it is destroyed
 * and the draw resumes. When the draw completes, this animation finishes and the input block is
 * lifted. AddDrawCardAnimation and the public text, dismiss and narrator fields must all be set
 * before Start.
 */
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    // Draws a single card and displays a text message alongside it to inform the player of 
    // the effect revealed by the drawn card.
    public class DrawCardCalloutAnimation : EffectAnimation
    {
        public string TextKey;
        public GameEventDismissConfig DismissConfig;
        public MessageNarrator Narrator;

        [Inject]
        public GameEventDismisserFactory DismisserFactory { private get; set; }

        [Inject]
        public FTUEMessageViewFactory ViewFactory { private get; set; }

        [Inject]
        public ObjectLifecycleManager DestroyerOfObjects { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        [Inject]
        public EnableScreenInputBlockerSignal EnableScreenInputBlockerSignal { private get; set; }

        /// <summary>
        /// Places the card at its pre-draw spot and targets its slot in the hand, using index 0
        /// because it is the only card. PauseAfterIdle is set here, and the draw is resumed later
        /// in HandleMessageViewComplete.
        /// </summary>
        public void AddDrawCardAnimation(RegularDrawCardAnimation animation, CardView card, HandView hand)
        {
            DrawAnimation = animation;
            Hand = hand;
            Card = card;
            Hand.SetToPredrawPosition(Card);
            DrawAnimation.Destination = hand.GetTargetCardPosition(card);
            DrawAnimation.Card = card;
            DrawAnimation.Hand = hand;
            DrawAnimation.IndexInAnimation = 0;
            DrawAnimation.PauseAfterIdle = true;
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            // Yielding only once complete keeps the game from moving on while the message is up.
            return IsCompleted();
        }

        protected override void OnStarted()
        {
            // The view is built at start but is only shown once the draw goes idle.
            MessageView = ViewFactory.CreateView(MessageViewType.InGameNarrator, TextKey, DismissConfig);
            MessageView.SetNarrator(Narrator);
            DrawAnimation.CompleteSignal.AddListener(HandleDrawAnimationComplete);
            DrawAnimation.IdleSignal.AddListener(HandleDrawAnimationIdle);
            DrawAnimation.Start();
        }

        private void HandleDrawAnimationIdle()
        {
            // Detaching here means the message is set up only once, even if the draw goes idle
            // again.
            DrawAnimation.IdleSignal.RemoveListener(HandleDrawAnimationIdle);
            Dismisser = DismisserFactory.CreateDismisser(DismissConfig);
            Dismisser.DismissSignal.AddListener(HandleDismissed);
            Dismisser.StartWaitingForDismissal();
            MessageView.GetCompleteSignal().AddListener(HandleMessageViewComplete);
            MessageView.Show();
            MessageView.CreateCardTween(Card.GetGameObject(),TweenFactory);
            EnableScreenInputBlockerSignal.Dispatch(true);
        }

        private void HandleDismissed()
        {
            Dismisser.StopWaitingForDismissal();
            MessageView.Hide();
        }

        private void HandleMessageViewComplete()
        {
            MessageView.GetCompleteSignal().RemoveListener(HandleMessageViewComplete);
            DestroyerOfObjects.Destroy(MessageView.GetGameObject());
            DrawAnimation.Resume();
        }

        private void HandleDrawAnimationComplete(EffectAnimation animation)
        {
            IsComplete = true;
            // IsComplete is set before dispatch, so listeners that query IsCompleted already see
            // true.
            CompleteSignal.Dispatch(this);
            DrawAnimation.CompleteSignal.RemoveListener(HandleDrawAnimationComplete);
            DrawAnimation.IdleSignal.RemoveListener(HandleDrawAnimationIdle);
            EnableScreenInputBlockerSignal.Dispatch(false);
        }

        private RegularDrawCardAnimation DrawAnimation;
        private CardView Card;
        private HandView Hand;
        private FTUEMessageView MessageView;
        private GameEventDismisser Dismisser;
        private bool IsComplete;
    }
}
