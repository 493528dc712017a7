/*
 * Checks incoming data-bag records and, each time its trigger accepts one, queues a tutorial
 * message animation with this processor's config and dismisser, then tells the trigger it fired.
 */
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class FTUEMessageRecordProcessor : DataBagRecordProcessor
	{
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }
		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }

		public MessageEventConfig Config;
		public GameEventTrigger Trigger;
		public GameEventDismisser Dismisser;

		public void ProcessRecord(DataBagRecord record)
		{
			if (Trigger.ShouldTrigger(record))
			{
				AddAnimation();
				Trigger.HandleWasTriggered();
			}
		}

		private void AddAnimation()
		{
			FTUEMessageAnimation animation = AnimationFactory.CreateEffectAnimation<FTUEMessageAnimation>();
			animation.Config = Config;
			// Every animation from this processor shares the same Dismisser instance.
			animation.Dismisser = Dismisser;
			AnimationQueue.AddAnimation(animation);
		}

		public bool ProcessesType(RecordType type)
		{
			return Trigger.IsInterestedInThis(type);
		}
	}
}
