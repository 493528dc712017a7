/*
 * Registers the application-level services, signals and platform adapters with StrangeIoC, binds
 * one mediator, and wires the app-focus signals to their commands. Most injections are lazily
 * created singletons marked CrossContext, so one instance is shared by the app context and any
 * child contexts that use the same cross-context binder. The DefineReader passed in decides, at
 * bind time, which platform bridge, language querier and JSON wrappers get bound. That same
 * DefineReader is also bound as a value, so consumers read the same flags that steered these
 * choices.
 */
using strange.extensions.injector.api;
using strange.extensions.command.api;

using BravoNor.Utilities;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.Common;
using BravoNor.Common.Localization;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Core.Serialization;
using BravoNor.AutomationServer;
using LanroNix.Cheats;
using Lanronix.Copernicus;

namespace BravoNor.Application {
    /// <summary>
    /// Supplies the application-wide bindings through the three MvcsContextBinder overrides below.
    /// </summary>
    public class ApplicationBinder : MvcsContextBinder {
        /// <summary>
        /// Compile-time flags consulted while binding; DefineReader's checks are virtual, so a
        /// different instance can steer the platform branches below, and the same instance is later
        /// injected as DefineReader.
        /// </summary>
        private readonly DefineReader Defines;

        public ApplicationBinder(DefineReader defines) {
            Defines = defines;
        }

        /// <summary>
        /// Builds a binder over the shared DefineReader, which is created on its first request and
        /// reused afterwards.
        /// </summary>
        public static ApplicationBinder GetInstance() {
            return new ApplicationBinder(DefineReader.GetInstance());
        }

        public override void BindInjections(IInjectionBinder injectionBinder) {
            // ToSingleton creates one instance on first injection, and CrossContext makes it
            // resolvable from other contexts as well; the lines below follow this pattern unless
            // noted.
            injectionBinder.Bind<ObjectLifecycleManager>().To<UnityObjectLifecycleManager>().ToSingleton().CrossContext();

            injectionBinder.Bind<AppGainedFocusSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AppLostFocusSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AppPauseStatusChangedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AppQuitSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<FatalErrorSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<FatalOutOfDiskErrorSignal>().ToSingleton().CrossContext();

            // Two keys, Logger and NimbleLogLevelChanger, resolve to the same singleton, so both
            // injections receive one shared UnityLogger instance.
            injectionBinder.Bind<Logger>().Bind<NimbleLogLevelChanger>().To<UnityLogger>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChannelLoggerHistory>().To<ChannelLoggerHistory>().ToSingleton().CrossContext();

            injectionBinder.Bind<ContextAddedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ContextRemovedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<TeslaManager>().ToSingleton().CrossContext();

            injectionBinder.Bind<IRoutineRunner>().To<RoutineRunner>().ToSingleton().CrossContext();
            // Not CrossContext: unlike the IRoutineRunner above, this runner resolves only in the
            // context this binder fills.
            injectionBinder.Bind<CachingRoutineRunner>().To<UnityCachingRoutineRunner>().ToSingleton();
            injectionBinder.Bind<IActionRouter>().To<MainThreadActionRouter>().ToSingleton().CrossContext();
            injectionBinder.Bind<CancelableDelayHandler>().To<UnityCancelableDelayHandler>().ToSingleton().CrossContext();
            injectionBinder.Bind<LevelStack>().ToSingleton().CrossContext();
            injectionBinder.Bind<FilePaths>().ToSingleton().CrossContext();
            injectionBinder.Bind<FileSystem>().To<FileSystemImpl>().ToSingleton().CrossContext();

            injectionBinder.Bind<Core.Utilities.IFileReader>().To<FileReader>().ToSingleton().CrossContext();

            // ToValue injects this exact instance rather than constructing one, so injected
            // consumers see the same flags used for the platform choices here.
            injectionBinder.Bind<DefineReader>().ToValue(Defines).CrossContext();

            // The factory runs once, now, during binding, and its result is shared across
            // contexts.
            injectionBinder.Bind<PlatformProvider>().ToValue(PlatformProviderFactory.CreatePlatformProvider()).CrossContext();

            // Picks timed or plain JSON wrappers from the time-tracking flag; see
            // BindJsonWrappers.
            BindJsonWrappers(injectionBinder);
            injectionBinder.Bind<CsvUtilFactory>().ToSingleton().CrossContext();

            injectionBinder.Bind<ShakeScreenSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<InputNotifierState>().ToSingleton().CrossContext();

            injectionBinder.Bind<BravoNor.Game.StringLoader>().To<ResourceStringLoader>().ToSingleton().CrossContext();
            injectionBinder.Bind<BravoNor.Game.BinaryLoader>().To<ResourceBinaryLoader>().ToSingleton().CrossContext();

            injectionBinder.Bind<StringReaderLoader>().To<StringReaderLocalLoader>().ToSingleton().CrossContext();

            injectionBinder.Bind<PlayerPrefsProvider>().To<UnityPlayerPrefsProvider>().ToSingleton().CrossContext();

            // IsAndroid and IsIOS are false inside the editor even when the build target is a
            // device, so editor sessions fall through to EditorPlatformBridge.
            if( Defines.IsAndroid() ) {
                injectionBinder.Bind<NativePlatformBridge>().To<AndroidPlatformBridge>().ToSingleton().CrossContext();
            } else if( Defines.IsIOS() ) {
                injectionBinder.Bind<NativePlatformBridge>().To<IOSPlatformBridge>().ToSingleton().CrossContext();
            } else {
                injectionBinder.Bind<NativePlatformBridge>().To<EditorPlatformBridge>().ToSingleton().CrossContext();
            }
            injectionBinder.Bind<LocalizationMapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<IDetectedLocaleSanitizer>().To<DetectedLocaleSanitizer>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocaleProvider>().To<PlatformLocaleProvider>().ToSingleton().CrossContext();
            // Only the device bridges know the system language; elsewhere it comes from the host's culture.
            if( Defines.IsAndroid() || Defines.IsIOS() ) {
                injectionBinder.Bind<ILanguageQuerier>().To<SystemLanguageQuerier>().ToSingleton().CrossContext();
            } else {
                injectionBinder.Bind<ILanguageQuerier>().To<EditorSystemLanguageQuerier>().ToSingleton().CrossContext();
            }
            injectionBinder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton().CrossContext();
            injectionBinder.Bind<LanguageSupporter>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalizedFontProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<StringFormatter>().ToSingleton().CrossContext();

            injectionBinder.Bind<InlineTextTagMapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<InlineTextTagConverter>().ToSingleton().CrossContext();
            // No ToSingleton: each injection gets a new AssetBundleLocalizedStringReader, though
            // the binding is still visible across contexts.
            injectionBinder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().CrossContext();

            // Transient and local: every injection receives a fresh Stopwatch, so separate
            // consumers don't share elapsed time.
            injectionBinder.Bind<Stopwatch>().To<Stopwatch>();
            injectionBinder.Bind<TimeProvider>().To<UnityTimeProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<DateTimeFactory>().To<SystemDateTimeFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<TimerFactory>().To<UtcTimerFactory>().ToSingleton().CrossContext();

            // The random and GUID generators are singletons but not CrossContext, so they resolve
            // only in this context.
            injectionBinder.Bind<MtRandom>().ToSingleton();
            injectionBinder.Bind<GuidGenerator>().ToSingleton();

            injectionBinder.Bind<SessionInfoProvider>().To<HeroesSessionInfoProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<SystemInfoProvider>().To<UnitySystemInfoProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<BuildInfoProvider>().To<UnityBuildInfoProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<UniqueDeviceIdentifierProvider>().To<UnityUniqueDeviceIdentifierProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeviceInfoProvider>().To<UnityDeviceInfoProvider>().ToSingleton().CrossContext();
            // Neither singleton nor CrossContext, so each injection in this context builds a new
            // factory.
            injectionBinder.Bind<HeroesNimbleApplicationEnvironmentFactory>().To<HeroesNimbleApplicationEnvironmentFactoryImpl>();
            injectionBinder.Bind<NimbleTelemetry>().To<NimbleTelemetryWrapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<NimbleSynergyEnvironment>().To<NimbleSynergyEnvironmentWrapper>().ToSingleton().CrossContext();

            injectionBinder.Bind<GatsAvailableSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GatsFactory>().To<GatsFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<GatsClientInterface>().To<HeroesGatsClient>().ToSingleton().CrossContext();
            injectionBinder.Bind<GatsKeyProvider>().To<GatsKeyProviderComponent>().ToSingleton().CrossContext();
            injectionBinder.Bind<GatsThrottle>().ToSingleton().CrossContext();

            injectionBinder.Bind<CheatThrottle>().ToSingleton().CrossContext();
            injectionBinder.Bind<LanroNix.Utilities.IThrottleProvider>().To<ThrottleDecider>().ToSingleton().CrossContext();

            injectionBinder.Bind<ICustomErrorLogDataAggregator>().To<CustomErrorLogDataAggregator>().ToSingleton().CrossContext();

            injectionBinder.Bind<GatsInitializer>().ToSingleton().CrossContext();
            injectionBinder.Bind<SlackCrashPoster>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// With time tracking on, the Timed subclasses are bound behind the same two keys, so
        /// consumers inject the same types either way; otherwise each type is bound to itself.
        /// </summary>
        void BindJsonWrappers(IInjectionBinder injectionBinder) {
            if (Defines.IsTimeTrackingEnabled()) {
                injectionBinder.Bind<JsonWrapper>().To<TimedJsonWrapper>().ToSingleton().CrossContext();
                injectionBinder.Bind<JsonClassDeserializationWrapper>().To<TimedJsonClassSerializationWrapper>().ToSingleton().CrossContext();
            }
            else {
                // Binding a type without To binds it to itself, still as a cross-context
                // singleton.
                injectionBinder.Bind<JsonWrapper>().ToSingleton().CrossContext();
                injectionBinder.Bind<JsonClassDeserializationWrapper>().ToSingleton().CrossContext();
            }
        }

        /// <summary>
        /// Attaches a BuildViewMediator to each LandingScreen.BuildView that registers in this
        /// context.
        /// </summary>
        public override void BindMediators(strange.extensions.mediation.api.IMediationBinder mediationBinder) {
            mediationBinder.Bind<LandingScreen.BuildView>().To<LandingScreen.BuildViewMediator>();
        }

        public override void BindCommands(ICommandBinder commandBinder) {
            // Each dispatch runs these three commands in the listed order; without InSequence, a
            // command that retains itself does not delay the next one.
            commandBinder.Bind<AppGainedFocusSignal>()
                .To<CopernicusEvents.SendCopernicusSessionStartFromAppFocusCommand>()
                .To<Progression.FunnelHandleFocusGainedCommand>()
                .To<CopernicusEvents.UIBehaviorHandleFocusGainedCommand>();
            
            // Losing focus runs only the funnel and UI-behaviour handlers; there is no lost-focus
            // counterpart of the session-start command.
            commandBinder.Bind<AppLostFocusSignal>()
                .To<Progression.FunnelHandleFocusLostCommand>()
                .To<CopernicusEvents.UIBehaviorHandleFocusLostCommand>();

            // Each MinimizeAndroidAppSignal dispatch runs MinimizeAndroidAppCommand.
            commandBinder.Bind<MinimizeAndroidAppSignal>().To<MinimizeAndroidAppCommand>();
        }
    }
}
