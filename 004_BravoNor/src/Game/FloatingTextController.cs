/*
 * Wraps a floating text object in an UpdateFloatingTextEffectAnimation and adds it to the effect
 * queue. The minimum display time comes from the game pace config.
 */
using Assets.Scripts.Game;
using UnityEngine;

namespace BravoNor.Game
{
	public class FloatingTextController
	{
		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		public void CreateTextAnimation(GameObject textObject, bool waitForComplete)
		{
			var textAnimation = EffectAnimationFactory.CreateEffectAnimation<UpdateFloatingTextEffectAnimation>();
			textAnimation.TextObject = textObject;
			textAnimation.MinimumTimeToWait = GameConfig.GamePaceConfig.MinimumTimeToShowPhaseText;
			// When false, the animation does not wait for the text's own animation;
			// MinimumTimeToWait still applies.
			textAnimation.WaitForAnimation = waitForComplete;
			EffectAnimationQueue.AddAnimation(textAnimation);
		}
	}
}
