/*
 * Registers the hero reward choice feature with the dependency container: injection bindings
 * shared across contexts, the view-to-mediator pairing for the choice screen, and
 * signal-to-command routes. The commands drive the flow from unlocking the choice, through
 * completing it, to the narration screens that follow. GetInstance builds a fresh binder on every
 * call rather than caching one.
 */
using BravoNor.Application;
using BravoNor.HeroReward;
using BravoNor.HeroSelect;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Common
{
    public class HeroRewardBinder : MvcsContextBinder
    {
        public HeroRewardBinder()
        {
        }
        
        public static HeroRewardBinder GetInstance()
        {
            return new HeroRewardBinder();
        }

        public override void BindInjections(IInjectionBinder binder)
        {
            //Hero Reward Choice Screen
            binder.Bind<HeroRewardChoiceCardViewFactory>().CrossContext();
            binder.Bind<NarrativeLoadableScreen>().To<NarrativeLoadableScreen>().CrossContext();
            binder.Bind<HeroRewardChoiceLoadableScreen>().To<HeroRewardChoiceLoadableScreen>().CrossContext();
            // ToSingleton gives every injection point, in any context, one shared instance of
            // these managers and signals, so a dispatch from one consumer reaches the commands
            // bound in BindCommands.
            binder.Bind<HeroPurchasedNarrativeScreenManager>().ToSingleton().CrossContext();
            binder.Bind<ProgressionNarrativeScreenManager>().ToSingleton().CrossContext();
            // Consumers that ask for the config builder get the inventory-based implementation.
            binder.Bind<HeroRewardChoiceConfigBuilder>().To<InventoryBasedHeroRewardChoiceConfigBuilder>().CrossContext();
            binder.Bind<HeroRewardChoiceCompleteSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardChoiceUnlockedSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardNarrativeDismissedSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardChoiceSkippedSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardChoiceLoadedSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardChoiceStartSignal>().ToSingleton().CrossContext();
            binder.Bind<HeroRewardChoiceBeginSubresourceLoadSignal>().ToSingleton().CrossContext();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            
            mediationBinder.Bind<HeroRewardChoiceView>().To<HeroRewardChoiceViewMediator>();
            
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<HeroRewardChoiceUnlockedSignal>().To<ShowHeroRewardChoiceScreenCommand>();
            commandBinder.Bind<HeroRewardChoiceCompleteSignal>().To<ShowHeroSelectedNarrationScreenCommand>();
            commandBinder.Bind<HeroRewardNarrativeDismissedSignal>().To<ShowPostHeroSelectedNarrationScreenCommand>();
            // Skipping the choice and dismissing the narrative both lead to the same
            // post-narration command.
            commandBinder.Bind<HeroRewardChoiceSkippedSignal>().To<ShowPostHeroSelectedNarrationScreenCommand>();           
        }
        
    }
}
