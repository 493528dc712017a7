/*
 * Record processor for one configured cutscene. It reports interest in the record types its
 * trigger cares about. When a record satisfies the trigger, it creates a CutsceneAnimation, starts
 * preloading its prefab and appends the animation to the queue.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class CutsceneEventRecordProcessor : DataBagRecordProcessor
	{
		public CutsceneEventConfig Config;
		public GameEventTrigger Trigger;

		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }

		public void ProcessRecord(DataBagRecord record)
		{
			if (Trigger.ShouldTrigger(record))
			{
				AddAnimation();
			}
		}

		void AddAnimation()
		{
			CutsceneAnimation animation = AnimationFactory.CreateEffectAnimation<CutsceneAnimation>();
			animation.Config = Config;
			// The load starts before queuing, so it can run while earlier animations play;
			// CutsceneAnimation also copes with a start that arrives before the load ends.
			animation.PreloadPrefab();
			AnimationQueue.AddAnimation(animation);
		}

		public bool ProcessesType(RecordType type)
		{
			return Trigger.IsInterestedInThis(type);
		}
	}
}
