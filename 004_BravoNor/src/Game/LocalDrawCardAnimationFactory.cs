/*
 * Builds draw animations for the local hand. Each card gets a regular draw child animation that
 * uses the shared inspector properties, grouped under either a multi-card parent animation or a
 * callout parent animation.
 */
using UnityEngine;
using System.Collections.Generic;


namespace BravoNor.Game
{
	public class LocalDrawCardAnimationFactory : MonoBehaviour, DrawCardForHandAnimationFactory, DrawCardAnimationFactory
	{
		public RegularDrawCardAnimationProperties AnimationProperties;

		public DrawCardsForHandAnimation CreateAnimation(EffectAnimationFactory factory, List<CardView> cards, HandView hand)
		{
			DrawCardsForHandAnimation animation = factory.CreateEffectAnimation<DrawCardsForHandAnimation> ();

			// Every card is added to the hand as to be drawn in a separate pass, before any child
			// animation is made.
			foreach (CardView cardView in cards)
			{
				hand.AddCardToBeDrawn (cardView);
			}

			foreach (CardView card in cards)
			{
				RegularDrawCardAnimation cardAnimation = CreateChildAnimation (factory);
				animation.AddDrawCardAnimation (cardAnimation, card, hand);
			}

			return animation;
		}


		public DrawCardCalloutAnimation CreateCalloutAnimation(EffectAnimationFactory factory, CardView card, HandView hand)
		{
			DrawCardCalloutAnimation animation = factory.CreateEffectAnimation<DrawCardCalloutAnimation> ();

			// The callout version handles exactly one card.
			hand.AddCardToBeDrawn (card);

			RegularDrawCardAnimation cardAnimation = CreateChildAnimation (factory);
			animation.AddDrawCardAnimation (cardAnimation, card, hand);

			return animation;
		}


		private RegularDrawCardAnimation CreateChildAnimation(EffectAnimationFactory factory)
		{
			RegularDrawCardAnimation cardAnimation = factory.CreateEffectAnimation<RegularDrawCardAnimation> ();
			// Every child shares the same properties object, so any edit to it applies to all
			// draws.
			cardAnimation.Properties = AnimationProperties;

			return cardAnimation;
		}
	}
}
