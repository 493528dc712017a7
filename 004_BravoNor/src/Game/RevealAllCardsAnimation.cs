/*
 * Groups several card reveals into one animation. Callers add card ids before starting; each id
 * gets its own RevealCardAnimation, and on start these are launched one after another, spaced by
 * the configured reveal delay. The group completes only when every child has completed.
 */
using System.Collections.Generic;
using BravoNor.Engine.Records;
using BravoNor.Utilities;

namespace BravoNor.Game{

	public class RevealAllCardsAnimation : EffectAnimation
	{
		private readonly List<EffectAnimation> RevealAnimations = new List<EffectAnimation>();
	
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public GameConfig GameConfig { private get; set; }
		[Inject]
		public TweenFactory TweenFactory { private get; set; }
		
		/// <summary>
		/// With no cards added, the loop finds nothing and the group counts as complete at once.
		/// </summary>
		public override bool IsCompleted()
		{
			foreach (var revealAnimation in RevealAnimations)
			{
				if(!revealAnimation.IsCompleted()) return false;
			}
			return true;
		}

		public override bool CanYield()
		{
			return IsCompleted();
		}

		/// <summary>
		/// Cards must be added before the animation starts; OnStarted schedules only the children
		/// present at that moment.
		/// </summary>
		public virtual void AddCardToReveal(int cardId)
		{
			var revealAnimation = AnimationFactory.CreateEffectAnimation<RevealCardAnimation>();
			revealAnimation.CardId = cardId;
			RevealAnimations.Add(revealAnimation);
		}
	
		protected override void OnStarted()
		{
			// Each child starts one reveal delay after the previous one; with a delay of 0.2 and
			// three cards they start at 0, 0.2 and 0.4.
			var offset = 0f;
			foreach (var revealAnimation in RevealAnimations)
			{
				TweenFactory.DelayedCall(offset, revealAnimation.Start);
				offset += GameConfig.GamePaceConfig.RevealDelay;
			}
		}
	}
}
