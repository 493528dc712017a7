/*
 * Scene component base that tags an animation event type and id; subclasses build an
 * EffectAnimation between two cards.
 */
using UnityEngine;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public abstract class PersistentVisualFactory : MonoBehaviour
	{
		public const int INVALID_EVENT_ID = -1; 

		public AnimationEventType EventType; 
		public int EventId;

		public abstract EffectAnimation CreateVisual(EffectAnimationFactory factory, CardView source, CardView target);
	}
}
