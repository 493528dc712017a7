/*
 * Builds the mulligan draw animation. It creates one draw-for-mulligan child per card, and each
 * child is attached to the hand through the parent animation. A start-mulligan animation is then
 * appended after the loop.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	public class LocalDrawCardForMulliganAnimationFactory : MonoBehaviour, DrawCardForMulliganAnimationFactory, DrawCardAnimationFactory
	{
		public DrawCardsForHandAnimation CreateAnimation(EffectAnimationFactory factory, List<CardView> cards, HandView hand)
		{
			DrawCardsForHandAnimation animation = factory.CreateEffectAnimation<DrawCardsForHandAnimation>();

			foreach (CardView childCard in cards)
			{
				DrawCardAnimation childAnimation = CreateChildAnimation(factory);
				animation.AddDrawCardAnimation(childAnimation, childCard, hand);
			}

			// This is added after the loop, so it sits after every draw child in the list. With an
			// empty card list, the result holds only this animation.
			StartMulliganAnimation startAnimation = factory.CreateEffectAnimation<StartMulliganAnimation>();
			animation.Animations.Add(startAnimation);

			return animation;
		}

		private DrawCardAnimation CreateChildAnimation(EffectAnimationFactory factory)
		{
			DrawCardForMulliganAnimation animation = factory.CreateEffectAnimation<DrawCardForMulliganAnimation>();

			return animation;
		}
	}

}
