/*
 * Base for single-card draws: callers fill in the card, hand, destination and slot index before
 * starting.
 */
using UnityEngine;
namespace BravoNor.Game
{
	public abstract class DrawCardAnimation : EffectAnimation
	{
		public CardView Card;
		public HandView Hand;
		public Vector3 Destination;
		public int IndexInAnimation;
	}
}
