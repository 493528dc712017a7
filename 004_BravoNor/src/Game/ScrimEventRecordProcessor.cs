/*
 * Watches data-bag records for a scrim event. Whenever its trigger accepts a record, it builds a
 * scrim chain from the configured asset paths, preloads the prefabs, and queues the chain. Config
 * and Trigger must be set before use.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;

namespace BravoNor.Game{
	public class ScrimEventRecordProcessor : DataBagRecordProcessor
	{
		public ScrimConfig Config;
		public GameEventTrigger Trigger;
		[Inject]
		public EffectAnimationFactory AnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }
	
		public void ProcessRecord(DataBagRecord record)
		{
			if (Trigger.ShouldTrigger(record))
			{
				CreateScrimChain();
			}
		}

		private void CreateScrimChain()
		{
			var scrimAnimation = AnimationFactory.CreateEffectAnimation<ScrimChainAnimation>();
			scrimAnimation.ScrimAssetPaths.AddRange(Config.ScrimAssets);
			// Prefabs are instantiated now, when the record is processed, not when the queued
			// animation starts.
			scrimAnimation.PreloadPrefab();
			AnimationQueue.AddAnimation(scrimAnimation);
		}

		/// <summary>
		/// Record-type interest is decided entirely by the trigger.
		/// </summary>
		public bool ProcessesType(RecordType type)
		{
			return Trigger.IsInterestedInThis(type);
		}
	}
}
