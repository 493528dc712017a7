/*
 * Turns one card's view into a face-down gravestone in a single step when started. It looks up the
 * card view by id, destroys all its visual effects, refreshes the frame from the given state and
 * flips the card face down on the board.
 */
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class TurnIntoGravestoneAnimation : EffectAnimation, CardViewProvider
	{
		private const float MINIMUM_DISTANCE_BEFORE_SNAPPING = 1f;
		private const float ANIMATION_SPEED = 0.08f;
		private const float SHOW_TOOL_TIP_TIME = 1f;
		public int CardId;
		public EntityState CardState;
		private bool IsComplete;

		[Inject]
		public EntityViewMapper EntityViewMapper { private get; set; }

		public CardView CardView { get; private set; }

		/// <summary>
		/// Completion and yielding share one flag, and it is set before the complete signal is
		/// dispatched.
		/// </summary>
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
			CardView = EntityViewMapper.GetViewObject<CardView>(CardId);
			var cardViewEffectManager = CardView.GetVisualEffectManager();
			cardViewEffectManager.DestroyAll();
			var cardFrame = CardView.GetFrame();
			cardFrame.SetDataFromState(CardState);

			CardView.TurnFaceDownOnBoard();

			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
