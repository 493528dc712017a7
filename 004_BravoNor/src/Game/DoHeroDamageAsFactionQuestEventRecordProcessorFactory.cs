/*
 * Builds hero-damage quest processors. It takes each instance from the injection binder so its
 * [Inject] properties are filled, casts the config to DoHeroDamageAsFactionQuestEventConfig and
 * builds the Trigger from the config's trigger settings. A config of any other type makes the cast
 * throw.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class DoHeroDamageAsFactionQuestEventRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<DoHeroDamageAsFactionQuestEventRecordProcessor>();
            processor.Config = (DoHeroDamageAsFactionQuestEventConfig) config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            return processor;
        }
    }
}
