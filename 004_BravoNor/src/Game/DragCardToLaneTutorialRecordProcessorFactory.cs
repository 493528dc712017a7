/*
 * Builds a drag-card-to-lane processor from a game event config. The processor comes from the
 * injection binder so its dependencies are injected, then gets a trigger and a dismisser built
 * from the config's own settings.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class DragCardToLaneTutorialRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }

        [Inject]
        public GameEventDismisserFactory DismisserFactory { private get; set; }

        public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<DragCardToLaneTutorialRecordProcessor>();
            // The cast throws InvalidCastException if the config is not a
            // DragCardToLaneTutorialEventConfig.
            processor.Config = (DragCardToLaneTutorialEventConfig)config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            processor.Dismisser = DismisserFactory.CreateDismisser(config.GetDismissConfig());
            return processor;
        }
    }
}
