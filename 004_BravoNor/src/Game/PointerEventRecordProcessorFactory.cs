/*
 * Builds pointer event processors: each processor comes from the injection binder, so its injected
 * properties are filled, and then receives its config plus a trigger and a dismisser built from
 * that config.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class PointerEventRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }
        [Inject]
        public GameEventTriggerFactory TriggerFactory { private get; set; }
        [Inject]
        public GameEventDismisserFactory GameEventDismisserFactory { private get; set; }

        public virtual DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<PointerEventRecordProcessor>();
            // The cast throws InvalidCastException if a config of another type is passed.
            processor.Config = (PointerEventConfig) config;
            processor.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());
            processor.Dismisser = GameEventDismisserFactory.CreateDismisser(config.GetDismissConfig());
            return processor;
        }
    }
}
