// Stand-in for StrangeIoC: strange.extensions.injector.api, the injection contracts.
using System;
using strange.extensions.reflector.api;
using strange.framework.api;

namespace strange.extensions.injector.api
{
	public enum InjectionBindingType
	{
		DEFAULT,
		SINGLETON,
		VALUE
	}

	public enum InjectionBindingScope
	{
		SINGLE_CONTEXT,
		CROSS_CONTEXT
	}

	public class InjectionException : Exception
	{
		public InjectionException(string message) : base(message) { }
		public InjectionException(string message, Exception inner) : base(message, inner) { }
	}

	public interface IInjectionBinding : IBinding
	{
		Type[] keys { get; }
		InjectionBindingType type { get; }
		object value { get; }
		bool isCrossContext { get; }
		new IInjectionBinding To<T>();
		new IInjectionBinding To(object value);
		IInjectionBinding ToSingleton();
		IInjectionBinding ToValue(object value);
		IInjectionBinding ToName(object name);
		IInjectionBinding CrossContext();
		IInjectionBinding Bind<T>();
		IInjectionBinding Bind(Type key);
	}

	public interface IInjectionBinder
	{
		IInjector injector { get; set; }
		IInjectionBinding Bind<T>();
		IInjectionBinding Bind(Type key);
		IInjectionBinding GetBinding<T>();
		IInjectionBinding GetBinding<T>(object name);
		IInjectionBinding GetBinding(Type key, object name = null);
		T GetInstance<T>();
		T GetInstance<T>(object name);
		object GetInstance(Type key);
		object GetInstance(Type key, object name);
		void Unbind<T>();
		void Unbind<T>(object name);
		void Unbind(Type key, object name = null);
	}

	public interface ICrossContextInjectionBinder : IInjectionBinder
	{
		IInjectionBinder CrossContextBinder { get; set; }
	}

	public interface IInjectorFactory
	{
		object Get(IInjectionBinding binding, IInjector injector);
	}

	public interface IInjector
	{
		IInjectionBinder binder { get; set; }
		IInjectorFactory factory { get; set; }
		IReflectionBinder reflector { get; set; }
		object Inject(object target);
		object Instantiate(IInjectionBinding binding);
	}
}
