/*
 * CreateProcessor resolves a processor from the injection binder and casts the generic config to
 * SuggestedActionTelemetryConfig, which throws InvalidCastException for any other config type. It
 * builds the processor's trigger from that config's trigger settings before returning it.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    /// <summary>
    /// Factory that produces RecordProcessors for suggested action telemetry events.
    /// </summary>
    public class SuggestedActionRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Factory { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            SuggestedActionRecordProcessor processor = Factory.GetInstance<SuggestedActionRecordProcessor>();
            processor.Config = (SuggestedActionTelemetryConfig)config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());

            return processor;
        }
    }
}
