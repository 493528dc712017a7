/*
 * Builds a StrangeIoC injector by attaching a binder, a reflector and a factory to it. It then
 * points the binder back at the injector so that bindings resolve through it.
 */
using strange.extensions.injector.impl;

namespace BravoNor.Engine.Utilities
{
	public static class InjectorUtil
	{
		public static strange.extensions.injector.api.IInjector CreateInjector()
		{
			var injector = new Injector();
			injector.binder = new InjectionBinder();
			injector.reflector = new strange.extensions.reflector.impl.ReflectionBinder();
			injector.factory = new InjectorFactory();
			injector.binder.injector = injector;
			return injector;
		}
	}
}
