/*
 * Registers the Draper ad services, attribute providers and attribute builders with the injection
 * binder, and maps Draper-related signals to their commands. Most bindings are cross-context
 * singletons. Which attributes builder callers receive depends on whether the build has cheats
 * enabled.
 */
using BravoNor.Application;
using BravoNor.Cheats;
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace BravoNor.Draper
{
	public class DraperBinder : MvcsContextBinder
	{
		private readonly DefineReader DefineReader;

		/// <summary>
		/// Construction goes through GetInstance. The DefineReader is kept only to choose between
		/// the cheat and non-cheat bindings.
		/// </summary>
		private DraperBinder(DefineReader defineReader)
		{
			DefineReader = defineReader;
		}

		public static DraperBinder GetInstance(DefineReader defineReader)
		{
			return new DraperBinder(defineReader);
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
            // Both DraperService and DraperServiceHolder resolve to one holder singleton. Anything
            // injected with a DraperService therefore talks to the holder, which forwards calls
            // only after the initializer command sets the real service.
            injectionBinder.Bind<DraperService>().Bind<DraperServiceHolder>().To<DraperServiceHolder>().ToSingleton().CrossContext();
            injectionBinder.Bind<DraperAdEventNimbleTelemetryEmitter>().ToSingleton().CrossContext();

            injectionBinder.Bind<StaticDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchaseInfoDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<TeamInfoDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerProgressDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PvpHistoryDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<StorePromoDraperAttributesProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeviceInfoDraperAttributesProvider>().ToSingleton().CrossContext();

            injectionBinder.Bind<DraperAttributesAggregatorFactoryInterface>().To<DraperAttributesAggregatorFactory>().ToSingleton().CrossContext();

            // With cheats enabled, the decider is injected as the builder and picks between the
            // GATS-driven and regular builders at call time. Both builders are singletons, so
            // every decider shares them.
            if (DefineReader.IsCheatsEnabled())
            {
                ThrottleCheatBinder.BindThrottleCheat(injectionBinder, ThrottleCheats.GatsDraper, false).CrossContext();
                injectionBinder.Bind<GatsDraperAttributesBuilder>().ToSingleton().CrossContext();
                injectionBinder.Bind<HeroesDraperAttributesBuilder>().ToSingleton().CrossContext();
                injectionBinder.Bind<DraperAttributesBuilderInterface>().To<DraperAttributesBuilderDecider>();
            }
            else
            {
                // Without cheats, callers get the regular builder directly, and the GATS builder
                // and its cheat binding are never registered.
                injectionBinder.Bind<DraperAttributesBuilderInterface>().To<HeroesDraperAttributesBuilder>();
            }

			injectionBinder.Bind<HeroesDraperClient>().To<HeroesDraperClientImpl>().ToSingleton().CrossContext();
			injectionBinder.Bind<HeroesDraperInterstitialCoordinator>().To<HeroesDraperInterstitialCoordinatorImpl>().ToSingleton().CrossContext();

            injectionBinder.Bind<HeroesNativeAdProviderActionDelegatee>().To<HeroesNativeAdProviderActionDelegatee>().ToSingleton().CrossContext();

		    injectionBinder.Bind<ShowScreenSignal>().ToSingleton().CrossContext();
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
            commandBinder.Bind<ShowScreenSignal>().To<ShowScreenFromDraperAdCommand>();
            commandBinder.Bind<RateUsAdClickedSignal>().To<RateUsAdClickedCommand>();
            commandBinder.Bind<YesLoadFinishedSignal>().To<LoadLandingScreenDraperInterstitialCommand>();
            // Both commands are bound to this one splash-ready signal.
            commandBinder.Bind<SplashScreen.SplashScreenIsReadySignal>().To<InitializeWinsSinceSessionStartDraperCommand>().To<LoadAndShowSessionStartDraperInterstitialCommand>();
            commandBinder.Bind<DisableDraperInterstitialsSignal>().To<DisableDraperInterstitialsCommand>();
		}
	}
}
