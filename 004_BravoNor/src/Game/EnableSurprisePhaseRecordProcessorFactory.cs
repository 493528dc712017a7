/*
 * Builds surprise-phase record processors through the injection binder, so their injected
 * properties are filled. It then attaches the cast config and a trigger made from that config's
 * trigger settings.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class EnableSurprisePhaseRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }
        
        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            EnableSurprisePhaseRecordProcessor enableSurprisePhaseRecordProcessor = Binder.GetInstance<EnableSurprisePhaseRecordProcessor>();
            // The cast throws InvalidCastException if this factory is given any other config type.
            enableSurprisePhaseRecordProcessor.Config = (EnableSurprisePhaseConfig)config;
            enableSurprisePhaseRecordProcessor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            return enableSurprisePhaseRecordProcessor;
        }
    }
}
