/*
 * Reveals hidden sun one unit at a time. On start it reads the hidden amount and spreads the
 * deductions evenly over the view's deduct time, so four units over 1.0 are deducted at 0, 0.25,
 * 0.5 and 0.75. The last deduction sets the completion flag and dispatches CompleteSignal.
 */
using BravoNor.Utilities;

namespace BravoNor.Game{

	public class UnhideSunAnimation : EffectAnimation
	{
		public SunCountView View;

		private int HiddenAmount;
		private bool IsComplete;

		[Inject]
		public TweenFactory TweenFactory { private get; set; }
	
		public override bool IsCompleted() 
		{ 
			return IsComplete; 
		}
	
		public override bool CanYield()  
		{ 
			// Yieldable from the start, while IsCompleted waits for the last deduction.
			return true;
		}

		protected override void OnStarted()
		{
			HiddenAmount = View.GetHiddenAvailableSun();
		
			var totalAnimationTime = View.GetDeductAnimationTime();
			var timePerSun = totalAnimationTime/HiddenAmount;

			for(var indexer = 0; indexer < HiddenAmount; indexer++)
			{
				TweenFactory.DelayedCall(timePerSun * indexer, DeductSun);
			}
		}
	
		private void DeductSun()
		{
			View.DeductHiddenSun(1);
		
			// The count kept here, not the view's, decides when the last call has run.
			HiddenAmount--;
			if(HiddenAmount == 0)
			{
				IsComplete = true;
				CompleteSignal.Dispatch(this);
			}
		}
	}
}
