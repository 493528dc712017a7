/*
 * Wires the cheats build into the StrangeIoC context through injections, signal-to-command chains
 * and mediators. DebugConfig resolves to one CheatsConfig shared across contexts, so values
 * written by debug nodes are seen everywhere. Requesting debug entries fans out to a chain of
 * per-area scope commands, several of which use entry-set builders bound here. The show, play and
 * start game signals run SetPveCommand before the command that does the work.
 */
using strange.extensions.injector.api;
using LanroNix;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.AutomationServer;
using BravoNor.LocalDataStore;
using BravoNor.PVP;
using BravoNor.Utilities;
using BravoNor.Cheats.Automation;

namespace BravoNor.Cheats
{
    public class CheatsBinder : MvcsContextBinder
    {
        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Consumers that depend on DebugConfig get this CheatsConfig here, and NoCheatsConfig
            // under NoCheatsBinder.
            injectionBinder.Bind<DebugConfig>().To<CheatsConfig>().ToSingleton().CrossContext();

            // These signals are cross-context singletons, so a dispatch in one context reaches the
            // bindings of another.
            injectionBinder.Bind<RequestDebugEntriesSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DebugEntryHasChangedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddDebugEntriesSignal>().ToSingleton().CrossContext();

            // These builders are singletons within this context only, unlike the cross-context
            // signals above.
            injectionBinder.Bind<UserDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PveMenuDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PerformanceDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<QuestDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<LoggingDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<FacebookDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<IdentityDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<AssetBundleDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<DraperDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<MetagameDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<PurchasingDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<CheatExceptionThrowerDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<SocialDebugEntrySetBuilder>().ToSingleton();
            injectionBinder.Bind<ForceInitializeCheatsMenuSignal>().ToSingleton().CrossContext();
            // The player reset (the automation server's ResetProfile cheat) issues a new identifier.
            injectionBinder.Bind<UnityEditorIdentityPersister>().ToSingleton();
            injectionBinder.Bind<UnityEditorIdentityGenerator>().ToSingleton();
        }

        public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
        {
            // Commands in each chain run in binding order, so SetPveCommand is executed before the
            // show, play or start command.
            commandBinder.Bind<ShowDebugPVESignal>().To<SetPveCommand>().To<ShowDebugPVECommand>();
            commandBinder.Bind<PlayAutomatedGameSignal>().To<SetPveCommand>().To<PlayAutomatedGameCommand>();
            commandBinder.Bind<StartAutomatedGameSignal>().To<SetPveCommand>().To<ShowAutomatedGameCommand>();
            commandBinder.Bind<ShowPerformanceMetricsSignal>().To<ShowPerformanceMetricsCommand>();
            commandBinder.Bind<HidePerformanceMetricsSignal>().To<HidePerformanceMetricsCommand>();

            commandBinder.Bind<ClearPlayerProgressSignal>().To<ClearPlayerProgressCommand>();
            commandBinder.Bind<ClearProgressionNodeProgressSignal>().To<ClearProgressionNodeProgressCommand>();

            commandBinder.Bind<ClearLocalDataSignal>().To<ClearLocalDataCommand>();
            commandBinder.Bind<ResetCurrentUserSignal>().To<ResetCurrentUserCommand>();
            // EditorOnlyDebugEntrySetBuilder dispatches this signal from its Persistence/Reset
            // Player entry.
            commandBinder.Bind<ResetPlayerSignal>().To<ResetPlayerFromEditorCommand>();

            // One dispatch runs all fifteen scope commands in this order, and each adds its area's
            // entries. EditorOnlyDebugScopeCommand is not in this chain.
            commandBinder.Bind<RequestDebugEntriesSignal>()
                        .To<UserDebugScopeCommand>()
                        .To<FeatureToggleDebugScopeCommand>()
                        .To<PveMenuDebugScopeCommand>()
                        .To<PerformanceDebugScopeCommand>()
                        .To<PvpDebugScopeCommand>()
                        .To<MetagameDebugScopeCommand>()
                        .To<DraperDebugScopeCommand>()
                        .To<PurchasingDebugScopeCommand>()
                        .To<QuestDebugScopeCommand>()
                        .To<LoggingDebugScopeCommand>()
                        .To<FacebookDebugScopeCommand>()
                        .To<IdentityDebugScopeCommand>()
                        .To<AssetBundleDebugScopeCommand>()
                        .To<SocialDebugScopeCommand>()
                        .To<CheatExceptionThrowerDebugScopeCommand>();
        }

        public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder)
        {
            // Each mediator is created when a view of the bound type registers with the context.
            mediationBinder.Bind<DebugMenuComponent>().To<DebugMenuMediator>();
            mediationBinder.Bind<DebugProgressionMapView>().To<DebugProgressionMapMediator>();
        }
    }
}
