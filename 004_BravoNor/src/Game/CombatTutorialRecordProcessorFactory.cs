/*
 * Creates combat tutorial record processors from a game-event config. The processor comes from the
 * injection binder, so its injected members are filled. The config is cast directly, so any other
 * config type throws InvalidCastException.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class CombatTutorialRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<CombatTutorialRecordProcessor>();
            processor.Config = (CombatTutorialConfig)config;
            return processor;
        }
    }
}
