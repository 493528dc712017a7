/*
 * Registers the screen-loading services with the injector. Each binding is cross-context, so other
 * contexts share the same objects. The transition, queue, view-factory, loader and signal bindings
 * are singletons, so every injection point sees one queue and one set of signals. ScreenLoader
 * resolves to ScreenLoaderImpl.
 */
using BravoNor.AgeGate;
using BravoNor.Application;
using strange.extensions.injector.api;


namespace BravoNor.Common
{
	public class ScreenLoaderBinder : MvcsContextBinder
	{
		public static ScreenLoaderBinder GetInstance()
		{
			return new ScreenLoaderBinder();
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<ScreenTransitionFactory>().ToSingleton().CrossContext();
			injectionBinder.Bind<ScreenTransitionQueue>().ToSingleton().CrossContext();
			injectionBinder.Bind<ScreenTransitionViewFactory>().ToSingleton().CrossContext();

			injectionBinder.Bind<ScreenLoadingStrategyFactory>().ToSingleton().CrossContext();

			injectionBinder.Bind<ScreenLoader>().To<ScreenLoaderImpl>().ToSingleton().CrossContext();

			injectionBinder.Bind<YesLoadFinishedSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<NoLoadFinishedSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<EnableScreenInputBlockerSignal>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<BlockingDialogDismissedSignal>().ToSingleton().CrossContext();

			// These two bindings have no ToSingleton, so each injection receives its own instance.
			injectionBinder.Bind<PrefabListLoadableScreen>().To<PrefabListLoadableScreen>().CrossContext();
			injectionBinder.Bind<PrefabListLoadableScreenWithContext>().To<PrefabListLoadableScreenWithContext>().CrossContext();
		}
	}
}
