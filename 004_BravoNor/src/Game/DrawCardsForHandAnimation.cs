namespace BravoNor.Game
{
    using System.Collections.Generic;
    using BravoNor.Utilities;

    public class DrawCardsForHandAnimation : EffectAnimation
    {
        // The child animations that this animation will run.
        public readonly List<EffectAnimation> Animations = new List<EffectAnimation>();

        /// <summary>
        /// Children are indexed in the order they are added. Destination is taken from the hand at
        /// add time.
        /// </summary>
        public void AddDrawCardAnimation(DrawCardAnimation childAnim, CardView card, HandView hand)
        {
            childAnim.IndexInAnimation = Animations.Count;
            childAnim.Destination = hand.GetTargetCardPosition(card);
            childAnim.Card = card;
            childAnim.Hand = hand;
            Animations.Add(childAnim);
        }

        // Are all the child animations complete?
        private bool AnimationsAreComplete()
        {
            foreach (var animation in Animations)
            {
                if (!animation.IsCompleted())
                {
                    return false;
                }
            }
            return true;
        }

        // Is this animation complete?
        public override bool IsCompleted()
        {
            // An empty, unstarted group is not complete. Once started with no children, it
            // completes straight away.
            return IsStarted && this.AnimationsAreComplete();
        }

        // This animation can never be yielded.
        public override bool CanYield()
        {
            // Always blocks the queue until every child card has finished.
            return false;
        }

        // Start all the child animations when this method is called.
        protected override void OnStarted()
        {
            this.StartChildAnimations();
        }

        // Start all the child animations that we have.
        private void StartChildAnimations()
        {
            foreach (var animation in Animations)
            {
                animation.CompleteSignal.AddListener(this.HandleChildAnimationComplete);
                animation.Start();
            }
            this.TryDispatchCompleteSignal();
        }

        // Handles the synchronization between child animations.
        private void HandleChildAnimationComplete(EffectAnimation animation)
        {
            this.TryDispatchCompleteSignal();
        }

        // Dispatches the complete signal if this animation is complete. 
        private void TryDispatchCompleteSignal()
        {
            if (this.IsCompleted())
            {
                this.CompleteSignal.Dispatch(this);
            }
        }
    }
}
