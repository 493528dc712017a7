using strange.extensions.command.api;
using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor.Common;
using Lanronix.Copernicus;
using LanroNix.Utilities;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Binder for the telemetry client (Copernicus): the client and what it is built from, the
    /// player's sampling key, the crash poster, and each "send event" signal with its command. The
    /// client's MonoBehaviour is bound from the root object by AppContext.
    /// </summary>
    public class CopernicusBinder : MvcsContextBinder
    {
        private const string PERSISTOR_PREFIX = "Copernicus_";

        public static CopernicusBinder GetInstance()
        {
            return new CopernicusBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<CopernicusClient>().To<HeroesCopernicusClient>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusFactory>().ToSingleton().CrossContext();
            // One log serves the client and the sampling key provider.
            injectionBinder.Bind<HeroesCopernicusLog>().Bind<ILog>().To<HeroesCopernicusLog>().ToSingleton().CrossContext();
            // Unsent metrics and the sampling key are kept in files under the persistent data path.
            injectionBinder.Bind<IPersistor>().ToValue(new HeroesUnityFilePersistor(PERSISTOR_PREFIX)).CrossContext();
            injectionBinder.Bind<SamplingKeyProvider>().To<DefaultSamplingKeyProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusCrashPoster>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusDataMergerAndSender>().ToSingleton().CrossContext();

            injectionBinder.Bind<InitializeCopernicusSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusAssetBundleDownloadEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusCraftingEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusEcommEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusFuQuestEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusFunnelEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusGameCurrencyEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusQuestEventSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SendCopernicusSessionStartEventSignal>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Turning usage sharing back on starts the client again.
            commandBinder.Bind<InitializeCopernicusSignal>().To<InitializeCopernicusCommand>();

            commandBinder.Bind<SendCopernicusAssetBundleDownloadEventSignal>().To<SendCopernicusAssetBundleDownloadEventCommand>();
            commandBinder.Bind<SendCopernicusCraftingEventSignal>().To<SendCopernicusCraftingEventCommand>();
            commandBinder.Bind<SendCopernicusEcommEventSignal>().To<SendCopernicusEcommEventCommand>();
            commandBinder.Bind<SendCopernicusFuQuestEventSignal>().To<SendCopernicusFuQuestEventCommand>();
            commandBinder.Bind<SendCopernicusFunnelEventSignal>().To<SendCopernicusFunnelEventCommand>();
            commandBinder.Bind<SendCopernicusGameCurrencyEventSignal>().To<SendCopernicusGameCurrencyEventCommand>();
            commandBinder.Bind<SendCopernicusQuestEventSignal>().To<SendCopernicusQuestEventCommand>();
            commandBinder.Bind<SendCopernicusSessionStartEventSignal>().To<SendCopernicusSessionStartEventCommand>();

            // A PvP match still recorded as running when the app quits is reported as quit.
            commandBinder.Bind<AppQuitSignal>().To<SendCopernicusAppQuitPvpGameplayEventCommand>();
        }
    }
}
