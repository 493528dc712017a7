/*
 * At the end of the reveal phase, reads the opponent sun counter and queues an unhide animation
 * only when that counter reports some hidden sun.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class RevealPhaseEndRecordProcessor
	{
		[Inject]
		public NonEntityViewMapper ViewMap { private get; set; }
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }
		
		public void ProcessRecord(RevealPhaseEndRecord record)
		{
			var sunCounter = ViewMap.GetViewObject<SunCountView>(NonEntityViewId.OpponentSunCounter);

			var amountHidden = sunCounter.GetHiddenAvailableSun();
			// With zero hidden sun the unhide animation would schedule no deductions and so never
			// set its completion flag; skipping it avoids that.
			if(amountHidden > 0)
			{
				var unhideSunAnimation = AnimationFactory.CreateEffectAnimation<UnhideSunAnimation>();
				unhideSunAnimation.View = sunCounter;
				AnimationQueue.AddAnimation(unhideSunAnimation);
			}
		}	
	}
}
