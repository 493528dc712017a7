/*
 * Builds scrim record processors. It takes an instance from the injection binder, then sets its
 * config and a trigger built from that config's trigger settings.
 */
using BravoNor.Core.Data;

namespace BravoNor.Game{

	public class ScrimEventRecordProcessorFactory : GameEventRecordProcessorFactory
	{
		[Inject]
		public GameEventTriggerFactory TriggerFactory { private get; set; }
		[Inject]
		public strange.extensions.injector.api.IInjectionBinder Binder { private get; set; }
	
		public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
		{
			var processor = Binder.GetInstance<ScrimEventRecordProcessor>();
			// The explicit cast throws InvalidCastException if the config is not a ScrimConfig.
			processor.Config = (ScrimConfig) config;
			processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
			return processor;
		}
	}
}
