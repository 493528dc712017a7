/*
 * Turns a game event config into a win-criteria quest record processor. It asks the injection
 * binder for the instance, so the processor's injected services are filled in, and then attaches
 * the config.
 */
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class WinCriteriaQuestEventRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder { private get; set; }

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var processor = Binder.GetInstance<WinCriteriaQuestEventRecordProcessor>();
            // The cast throws InvalidCastException when the config is any other GameEventConfig
            // subtype.
            processor.Config = (WinCriteriaQuestEventConfig) config;
            return processor;
        }
    }
}
