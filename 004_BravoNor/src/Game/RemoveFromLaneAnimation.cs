/*
 * Instant animation: on start it dispatches the discard-from-play signal with the card id, and it
 * reports itself completed and yieldable from the outset.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game{

	public class RemoveFromLaneAnimation : EffectAnimation
	{
		public int CardId;
	
		[Inject]
		public DiscardFromPlaySignal DiscardSignal { private get; set; }
	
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
			DiscardSignal.Dispatch(CardId);
		}
	}
}
