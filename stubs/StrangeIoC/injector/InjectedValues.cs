// Stand-in for StrangeIoC (own helper): values handed to one injection only (a signal's arguments
// for its commands, a view for its mediators), looked up before the binder.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	public class InjectedValues
	{
		private readonly List<KeyValuePair<Type, object>> values = new List<KeyValuePair<Type, object>>();

		public void Add(Type type, object value)
		{
			values.Add(new KeyValuePair<Type, object>(type, value));
		}

		internal bool TryGet(Type type, out object value)
		{
			foreach (KeyValuePair<Type, object> pair in values)
			{
				if (pair.Key == type)
				{
					value = pair.Value;
					return true;
				}
			}
			value = null;
			return false;
		}

		/// <summary>An injector that answers unnamed requests for these types with the values and
		/// everything else from the given injector (whose own builds never see these values).</summary>
		public IInjector Over(IInjector injector)
		{
			if (values.Count == 0)
			{
				return injector;
			}
			return new Injector
			{
				binder = new OverlayBinder(injector.binder, this),
				factory = injector.factory,
				reflector = injector.reflector
			};
		}

		private class OverlayBinder : IInjectionBinder
		{
			private readonly IInjectionBinder inner;
			private readonly InjectedValues values;

			public OverlayBinder(IInjectionBinder inner, InjectedValues values)
			{
				this.inner = inner;
				this.values = values;
			}

			public IInjector injector { get { return inner.injector; } set { } }
			public IInjectionBinding Bind<T>() { return inner.Bind<T>(); }
			public IInjectionBinding Bind(Type key) { return inner.Bind(key); }
			public IInjectionBinding GetBinding<T>() { return inner.GetBinding<T>(); }
			public IInjectionBinding GetBinding<T>(object name) { return inner.GetBinding<T>(name); }
			public IInjectionBinding GetBinding(Type key, object name = null) { return inner.GetBinding(key, name); }
			public T GetInstance<T>() { return (T)GetInstance(typeof(T), null); }
			public T GetInstance<T>(object name) { return (T)GetInstance(typeof(T), name); }
			public object GetInstance(Type key) { return GetInstance(key, null); }

			public object GetInstance(Type key, object name)
			{
				object value;
				if (name == null && values.TryGet(key, out value))
				{
					return value;
				}
				return inner.GetInstance(key, name);
			}

			public void Unbind<T>() { inner.Unbind<T>(); }
			public void Unbind<T>(object name) { inner.Unbind<T>(name); }
			public void Unbind(Type key, object name = null) { inner.Unbind(key, name); }
		}
	}
}
