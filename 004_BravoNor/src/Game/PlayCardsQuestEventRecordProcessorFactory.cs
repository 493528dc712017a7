/*
 * Creates the play-cards quest processor for a quest event config. It obtains the processor from
 * the injection binder, then fills in the cast config and a trigger built from the config's
 * trigger settings.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game {
    public class PlayCardsQuestEventRecordProcessorFactory : GameEventRecordProcessorFactory {

        [Inject]
        public IInjectionBinder Binder { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config) {
            var processor = Binder.GetInstance<PlayCardsQuestEventRecordProcessor>();
            // The cast throws InvalidCastException if the config is not a
            // PlayCardsQuestEventConfig.
            processor.Config = (PlayCardsQuestEventConfig) config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            return processor;
        }
    }
}
