/*
 * Instant animation that, on start, dispatches the superblock-removal signal and then removes
 * superblock cards from the assigned hand view; it is completed and yieldable immediately.
 */
namespace BravoNor.Game
{
	public class RemoveSuperblockFromHandAnimation : EffectAnimation
	{
		/// <summary>
		/// Must be assigned before the animation starts.
		/// </summary>
		public HandView HandView;

		[Inject]
		public RemoveSuperblockCardFromHandSignal RemoveSuperblockCardFromHandSignal { private get; set; }

		public override bool IsCompleted()
		{
			return true;
		}

		public override bool CanYield()
		{
			return true;
		}

		protected override void OnStarted()
		{
			RemoveSuperblockCardFromHandSignal.Dispatch();
			HandView.RemoveSuperblockCards();
		}
	}
}
