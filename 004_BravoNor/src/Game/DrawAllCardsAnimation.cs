/*
 * Animates a batch of draws, grouped by hand. AddCardToDraw is called before Start; it moves each
 * card to its hand's pre-draw spot at once and files it under that hand. On Start, one child
 * animation is built per hand from the chosen DrawAnimationType and started. The batch reports
 * completion once every child has, and it dispatches CompleteSignal from whichever step finishes
 * last.
 */
using System.Collections.Generic;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    // The Draw All Cards Animation generates animations for the draw cards records. 
    public class DrawAllCardsAnimation : EffectAnimation
    {
        /// <summary>
        /// Built by the injection binder through this constructor, so the view mapper and factory
        /// are set before any card is added.
        /// </summary>
        [Construct]
        public DrawAllCardsAnimation(EntityViewMapper viewMapper, EffectAnimationFactory animationFactory)
        {
            ViewMapper = viewMapper;
            AnimationFactory = animationFactory;
        }

        public virtual void AddCardToDraw(int cardId, int handId)
        {
            var card = ViewMapper.GetViewObject<CardView>(cardId);
            var hand = ViewMapper.GetViewObject<HandViewComponent>(handId);
            // Positioning happens when the card is added, before the animation starts. Adding the
            // same card id twice files that card twice in its hand's list.
            hand.SetToPredrawPosition(card);
            var cardsForHand = GetListForHand(hand);
            cardsForHand.Add(card);
        }

        public virtual void SetAnimationType(DrawAnimationType drawAnimationType)
        {
            DrawAnimationType = drawAnimationType;
        }

        /// <summary>
        /// Returns the hand's list, creating and storing an empty one on first use, so all cards
        /// for one hand end up in a single list.
        /// </summary>
        private List<CardView> GetListForHand(HandView hand)
        {
            List<CardView> existingCards;
            HandToCardsMap.TryGetValue(hand, out existingCards);
            if (existingCards != null)
            {
                return existingCards;
            }
            existingCards = new List<CardView>();
            HandToCardsMap[hand] = existingCards;
            return existingCards;
        }

        public override bool IsCompleted()
        {
            foreach (var animation in Animations)
            {
                if (!animation.IsCompleted())
                {
                    return false;
                }
            }
            // Stays false until CreateDrawAnims has run, even with no children, so the batch never
            // looks finished before it starts.
            return HasStartedAnimations;
        }

        public override bool CanYield()
        {
            foreach (var animation in Animations)
            {
                if (!animation.CanYield())
                {
                    return false;
                }
            }
            return HasStartedAnimations;
        }

        protected override void OnStarted()
        {
            CreateDrawAnims();
        }

        private void CreateDrawAnims()
        {
            foreach (var pair in HandToCardsMap)
            {
                var hand = pair.Key;
                var cards = pair.Value;
                hand.CancelRunningCardAnimationForCards(cards);
                var animation = CreateDrawCardAnimation(DrawAnimationType, hand, cards);
                // The listener is attached before Start, so a child that completes during Start,
                // as NullEffectAnimation does, is still heard.
                animation.CompleteSignal.AddListener(HandleChildAnimationComplete);
                animation.Start();
                Animations.Add(animation);
            }
            // Set only after every child has started. A child that finishes inside the loop sees
            // this as false and cannot end the batch early. The check that follows covers the
            // empty-map case and the case where every child is already done.
            HasStartedAnimations = true;
            TryDispatchCompleteSignal();
        }

        private void HandleChildAnimationComplete(EffectAnimation animation)
        {
            TryDispatchCompleteSignal();
        }

        private void TryDispatchCompleteSignal()
        {
            if (IsCompleted())
            {
                CompleteSignal.Dispatch(this);
            }
        }

        private EffectAnimation CreateDrawCardAnimation(DrawAnimationType animationType, HandView hand, List<CardView> cards)
        {
            if (animationType == DrawAnimationType.DirectlyToHand)
            {
                return hand.CreateDrawCardAnimation(cards, AnimationFactory);
            }
            if (animationType == DrawAnimationType.DrawForMulligan)
            {
                return hand.CreateDrawCardForMulliganAnimation(cards, AnimationFactory);
            }
            // Any other DrawAnimationType gets a NullEffectAnimation, which reports complete and
            // dispatches as soon as it starts, so the batch still finishes.
            return AnimationFactory.CreateEffectAnimation<NullEffectAnimation>();
        }

        private readonly Dictionary<HandView, List<CardView>> HandToCardsMap = new Dictionary<HandView, List<CardView>>();
        private readonly List<EffectAnimation> Animations = new List<EffectAnimation>();
        private readonly EntityViewMapper ViewMapper;
        private readonly EffectAnimationFactory AnimationFactory;
        private bool HasStartedAnimations;
        private DrawAnimationType DrawAnimationType;
    }
}
