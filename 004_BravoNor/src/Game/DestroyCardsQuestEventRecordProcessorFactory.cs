/*
 * Builds destroy-cards quest processors. It gets each instance from the injection binder so its
 * [Inject] properties are filled, casts the given config to DestroyCardsQuestEventConfig and
 * builds the Trigger from the config's trigger settings. A config of another type makes the cast
 * throw.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class DestroyCardsQuestEventRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<DestroyCardsQuestEventRecordProcessor>();
            processor.Config = (DestroyCardsQuestEventConfig) config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            return processor;
        }
    }
}
