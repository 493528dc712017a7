/*
 * Registers the local-data injections. The provider interface maps to its implementation, and both
 * the provider and the persister are singletons shared across contexts.
 */
using strange.extensions.injector.api;
using BravoNor.Application;

namespace BravoNor.LocalDataStore
{
	public class LocalDataBinder : MvcsContextBinder
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<LocalDataProvider>().To<LocalDataProviderImpl>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalDataPersister>().ToSingleton().CrossContext();
		}
		
		/// <summary>
		/// Each call returns a new binder, not a shared instance.
		/// </summary>
		public static LocalDataBinder GetInstance()
		{
			return new LocalDataBinder();
		}
	}
}
