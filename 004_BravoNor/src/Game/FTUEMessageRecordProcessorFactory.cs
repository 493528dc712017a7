/*
 * Creates a message record processor for a game event config. It gets the processor from the
 * injection binder so its injected factory and queue are filled, then attaches the config and a
 * trigger and dismisser built from the config's settings.
 */
using BravoNor.Core.Data;
using strange.framework.api;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
	public class FTUEMessageRecordProcessorFactory : GameEventRecordProcessorFactory
	{
		[Inject]
		public IInjectionBinder Binder { private get; set; }
		[Inject]
		public GameEventTriggerFactory TriggerFactory { private get; set; }
		[Inject]
		public GameEventDismisserFactory DismisserFactory { private get; set; }
		
		public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
		{
			FTUEMessageRecordProcessor processor = Binder.GetInstance<FTUEMessageRecordProcessor>();
			// The cast throws InvalidCastException if the config is not a MessageEventConfig.
			processor.Config = (MessageEventConfig)config;
			processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
			processor.Dismisser = DismisserFactory.CreateDismisser(config.GetDismissConfig());
			return processor;
		}
	}
}
