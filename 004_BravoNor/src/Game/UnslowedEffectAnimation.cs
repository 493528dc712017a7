/*
 * Removes a card's slow visual effect. If the effect exists, completion waits for its destroy
 * callback after it hides. Otherwise the animation completes at once.
 */
namespace BravoNor.Game
{
	public class UnslowedEffectAnimation : EffectAnimation
	{
		public int CardId;
		private bool IsComplete;

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		protected override void OnStarted()
		{
			var card = ViewMap.GetViewObject<CardView>(CardId);
			var cardVisualEffectManager = card.GetVisualEffectManager();
			var slowCardVisualEffect = cardVisualEffectManager.GetEffectOfType(CardVisualEffectType.Slow);

			if (slowCardVisualEffect != null)
			{
				// The callback is set before Hide so that completion cannot be missed.
				slowCardVisualEffect.OnDestroy = HandleSlowComplete;
				slowCardVisualEffect.Hide();
			}
			else
			{
				HandleSlowComplete();
			}
		}

		private void HandleSlowComplete()
		{
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
