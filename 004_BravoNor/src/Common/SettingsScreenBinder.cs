/*
 * Declares the dependency-injection wiring for the settings screen context: five shared types,
 * nine view-to-mediator pairs and one signal-to-command binding. Each override receives the
 * matching binder and only registers bindings; nothing is created until the framework resolves
 * them.
 */
using BravoNor.Application;
using BravoNor.SettingsScreen;

namespace BravoNor.Common
{
    //-----------------------------------------------------------
    public class SettingsScreenBinder : MvcsContextBinder
    {
        //------------------
        public static SettingsScreenBinder GetInstance()
        {
            // Returns a new binder on every call. The binder holds no state, so separate instances
            // register identical bindings.
            return new SettingsScreenBinder();
        }

        //------------------
        public override void BindInjections( global::strange.extensions.injector.api.IInjectionBinder binder )
        {
            // Cross-context singletons are shared with other contexts. Every context that injects
            // these signals, the loadable screen or the model gets the same instance, so it can
            // dispatch to or observe the settings screen.
            binder.Bind<ScreenIsVisibleSignal>().ToSingleton().CrossContext();
            binder.Bind<ShowScreenSignal>().ToSingleton().CrossContext();
            binder.Bind<CloseSettingsScreenSignal>().ToSingleton().CrossContext();
            binder.Bind<SettingsLoadableScreen>().ToSingleton().CrossContext();
            binder.Bind<SettingsScreenModel>().ToSingleton().CrossContext();
        }
    
        //------------------
        public override void BindMediators( global::strange.extensions.mediation.api.IMediationBinder mediationBinder )
        {
            mediationBinder.Bind<ConcedeButtonView>().To< ConcedeButtonViewMediator >();
            mediationBinder.Bind<SettingsTabView>().To< SettingsTabViewMediator >();
            mediationBinder.Bind<SettingsScreenView>().To< SettingsScreenViewMediator >();
            mediationBinder.Bind<SfxSliderView>().To< SfxSliderViewMediator >();
            mediationBinder.Bind<MusicSliderView>().To< MusicSliderViewMediator >();
            mediationBinder.Bind<ViewLegalUrlButtonView>().To< ViewLegalUrlButtonViewMediator >();
            mediationBinder.Bind<NotificationsToggleView>().To< NotificationsToggleViewMediator >();
            mediationBinder.Bind<SetUsageSharingButtonView>().To< SetUsageSharingButtonViewMediator >();
            mediationBinder.Bind<AccountInfoButtonView>().To< AccountInfoButtonMediator >();
        }
    
        //------------------
        public override void BindCommands( global::strange.extensions.command.api.ICommandBinder commandBinder )
        {
            // Each dispatch of ShowScreenSignal runs ShowScreenCommand.
            commandBinder.Bind<ShowScreenSignal>().To<ShowScreenCommand>();
        }
    }
}
