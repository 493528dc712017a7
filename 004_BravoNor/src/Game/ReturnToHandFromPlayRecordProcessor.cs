/*
 * Turns a return-to-hand record into an animation: the event action factory builds an action for
 * the record, with null as its second argument, and that action's required-event animation is
 * queued.
 */
using BravoNor.Engine.Records;


namespace BravoNor.Game{

	public class ReturnToHandFromPlayRecordProcessor {
		
		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }
		[Inject]
		public AnimationEventActionFactory EventActionFactory { private get; set; }

		public virtual void ProcessRecord(ReturnToHandFromPlayRecord record)
		{
			AnimationEventAction animationEvent = EventActionFactory.CreateCommand(record, null);
			
			EffectAnimationQueue.AddAnimation(animationEvent.CreateAnimationForRequiredEvent());
		}
	}
}
