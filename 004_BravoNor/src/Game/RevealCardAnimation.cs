/*
 * Reveals one card. On start it hides the card's gravestone, listens for the gravestone's
 * start-reveal signal, and shows the reveal tooltip. When that signal fires, the card is revealed
 * and the animation completes.
 */
using UnityEngine;
using BravoNor.Engine;
using BravoNor.Common;

namespace BravoNor.Game{

	public class RevealCardAnimation : EffectAnimation
	{
		public int CardId;

		private CardView Card;
		private bool IsComplete;

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }
		[Inject]
		public InGameCardTooltipManager TooltipManager { private get; set; }

		public override bool IsCompleted() { return IsComplete; }
		public override bool CanYield()  { return IsComplete; }

		protected override void OnStarted()
		{
			Card = ViewMap.GetViewObject<CardView>(CardId);

			var gravestone = Card.GetGravestone();
			gravestone.GetStartRevealSignal().AddListener(HandleStartReveal);
			gravestone.Hide();

			TooltipManager.ShowOnRevealTooltip(Card);
		}

		private void HandleStartReveal()
		{
			var gravestone = Card.GetGravestone();
			// The listener is removed before revealing, so any later firing of the signal does not
			// run this handler again.
			gravestone.GetStartRevealSignal().RemoveListener(HandleStartReveal);

			Card.Reveal();
			IsComplete = true;
		}
	}
}
