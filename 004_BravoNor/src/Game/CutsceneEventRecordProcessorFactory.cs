/*
 * Builds a CutsceneEventRecordProcessor from the binder for each config, casts the config to
 * CutsceneEventConfig and attaches a trigger made from its trigger config. Passing another config
 * type makes the cast throw InvalidCastException.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
	public class CutsceneEventRecordProcessorFactory : GameEventRecordProcessorFactory
	{
		[Inject]
		public IInjectionBinder Binder { private get; set; }

		[Inject]
		public GameEventTriggerFactory TriggerFactory { private get; set; }

		public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
		{
			CutsceneEventRecordProcessor cutsceneProcessor = Binder.GetInstance<CutsceneEventRecordProcessor>();
			cutsceneProcessor.Config = (CutsceneEventConfig)config;
			cutsceneProcessor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
			return cutsceneProcessor;
		}
	}
}
