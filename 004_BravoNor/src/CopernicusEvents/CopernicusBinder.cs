using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.PVP;
using Lanronix.Copernicus;
using LanroNix.Utilities;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Binds the telemetry client, what it stands on (sender, queue file, sampling key, log) and
    /// each Send...Signal to the command that sends its metric. All cross-context, so game and
    /// screen contexts report through the one client.
    /// </summary>
    public class CopernicusBinder : MvcsContextBinder
    {
        /// <summary>
        /// The metrics queue is kept in "copernicus_metrics_data_v1" under the persistent path.
        /// </summary>
        private const string PERSISTED_FILE_PREFIX = "copernicus_";

        public static CopernicusBinder GetInstance()
        {
            return new CopernicusBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<CopernicusClient>().To<HeroesCopernicusClient>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<HeroesCopernicusLog>().Bind<ILog>().To<HeroesCopernicusLog>().ToSingleton().CrossContext();
            injectionBinder.Bind<IPersistor>().ToValue(new HeroesUnityFilePersistor(PERSISTED_FILE_PREFIX)).CrossContext();
            // Built from the persistor and log above: the key is drawn once and kept in the file.
            injectionBinder.Bind<SamplingKeyProvider>().To<DefaultSamplingKeyProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusDataMergerAndSender>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusCrashPoster>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusAssetBundleDownloadTracker>().ToSingleton().CrossContext();
            // The telemetry throttle (ThrottleDecider) asks whether its cheat is on; off unless the debug menu turns it on.
            ThrottleCheatBinder.BindThrottleCheat(injectionBinder, ThrottleCheats.Copernicus, false).CrossContext();

            injectionBinder.Bind<InitializeCopernicusSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusEcommEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusFunnelEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusGameCurrencyEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusCraftingEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusQuestEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusFuQuestEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusSessionStartEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusSocialUserSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ReportUIBehaviorTelemetrySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusAssetBundleDownloadEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusPvpRetrySignal>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<InitializeCopernicusSignal>().To<InitializeCopernicusCommand>();
            commandBinder.Bind<SendCopernicusEcommEventSignal>().To<SendCopernicusEcommEventCommand>();
            commandBinder.Bind<SendCopernicusFunnelEventSignal>().To<SendCopernicusFunnelEventCommand>();
            commandBinder.Bind<SendCopernicusGameCurrencyEventSignal>().To<SendCopernicusGameCurrencyEventCommand>();
            commandBinder.Bind<SendCopernicusCraftingEventSignal>().To<SendCopernicusCraftingEventCommand>();
            commandBinder.Bind<SendCopernicusQuestEventSignal>().To<SendCopernicusQuestEventCommand>();
            commandBinder.Bind<SendCopernicusFuQuestEventSignal>().To<SendCopernicusFuQuestEventCommand>();
            commandBinder.Bind<SendCopernicusSessionStartEventSignal>().To<SendCopernicusSessionStartEventCommand>();
            commandBinder.Bind<SendCopernicusSocialUserSignal>().To<SendCopernicusSocialUserEventCommand>();
            commandBinder.Bind<ReportUIBehaviorTelemetrySignal>().To<SendCopernicusUIBehaviorCommand>();
            commandBinder.Bind<SendCopernicusAssetBundleDownloadEventSignal>().To<SendCopernicusAssetBundleDownloadEventCommand>();
            commandBinder.Bind<SendCopernicusPvpRetrySignal>().To<SendCopernicusPvpRetryCommand>();
        }
    }
}
