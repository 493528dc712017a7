/*
 * Builds telemetry record processors: it gets an injected instance from the binder, then fills in
 * its config and a trigger built from that config's trigger settings.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Records;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
	public class TelemetryEventRecordProcessorFactory: GameEventRecordProcessorFactory
	{
		[Inject]
		public IInjectionBinder Binder { private get; set; }

		[Inject]
		public GameEventTriggerFactory TriggerFactory { private get; set; }

		public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
		{
			var processor = Binder.GetInstance<TelemetryEventRecordProcessor>();

			// The cast throws if the config passed in is not a TelemetryConfig.
			processor.Config = (TelemetryConfig)config;
			processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());

			return processor;
		}
	}
}
