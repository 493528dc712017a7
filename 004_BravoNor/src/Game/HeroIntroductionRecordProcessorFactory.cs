/*
 * Creates a HeroIntroductionRecordProcessor through the injection binder, so its injected
 * properties are filled, then assigns its config and a trigger built from the config's trigger
 * settings. The cast throws if the config is not a HeroIntroductionConfig.
 */
using BravoNor.Utilities;
using BravoNor.Core.Data;
using strange.extensions.injector.api;

namespace BravoNor.Game
{
    public class HeroIntroductionRecordProcessorFactory : GameEventRecordProcessorFactory
    {
        [Inject]
        public IInjectionBinder Binder {private get; set;}

        [Inject]
        public GameEventTriggerFactory TriggerFactory {private get; set;}

        public DataBagRecordProcessor CreateProcessor(GameEventConfig config)
        {
            var returnValue = Binder.GetInstance<HeroIntroductionRecordProcessor>();
            returnValue.Config = (HeroIntroductionConfig)config;
            returnValue.Trigger = TriggerFactory.CreateTrigger(config.GetTriggerConfig());

            return returnValue;
        }
    }
}
