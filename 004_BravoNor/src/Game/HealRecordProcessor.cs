/*
 * Turns each heal record into an animation event action and appends the animation it creates for
 * its required event to the end of the effect queue.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class HealRecordProcessor
    {
		[Inject]
		public EffectAnimationQueue EffectAnimationQueue { private get; set; }

		[Inject]
		public AnimationEventActionFactory EventActionFactory { private get; set; }

		virtual public void ProcessRecord(HealRecord record)
		{
			// The second argument is passed as null for heal records.
			AnimationEventAction action = EventActionFactory.CreateCommand(record, null);
			EffectAnimationQueue.AddAnimation(action.CreateAnimationForRequiredEvent());
		}
    }
}
