// Stand-in for StrangeIoC: strange.extensions.injector.impl.InjectionBinder, the table of injection bindings.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	/// <summary>Keeps bindings by key type; a key with several bindings is told apart by name (compared
	/// with Equals). When two bindings claim the same key and name, the later one wins.</summary>
	public class InjectionBinder : IInjectionBinder
	{
		private readonly Dictionary<Type, List<InjectionBinding>> bindings = new Dictionary<Type, List<InjectionBinding>>();
		private IInjector _injector;

		public InjectionBinder()
		{
		}

		public IInjector injector
		{
			get
			{
				if (_injector == null)
				{
					_injector = new Injector { binder = this };
				}
				return _injector;
			}
			set { _injector = value; }
		}

		public IInjectionBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		public virtual IInjectionBinding Bind(Type key)
		{
			var binding = new InjectionBinding(this, key);
			Register(key, binding);
			return binding;
		}

		internal void Register(Type key, InjectionBinding binding)
		{
			lock (bindings)
			{
				List<InjectionBinding> list;
				if (!bindings.TryGetValue(key, out list))
				{
					list = new List<InjectionBinding>();
					bindings[key] = list;
				}
				list.Add(binding);
			}
		}

		internal void Remove(InjectionBinding binding)
		{
			lock (bindings)
			{
				foreach (Type key in binding.keys)
				{
					List<InjectionBinding> list;
					if (bindings.TryGetValue(key, out list))
					{
						list.Remove(binding);
					}
				}
			}
		}

		/// <summary>Called by CrossContext(): a plain binder keeps the binding itself.</summary>
		internal virtual void MoveToCrossContext(InjectionBinding binding)
		{
		}

		/// <summary>Adds an existing binding (e.g. one moved from a context binder) under all its keys.</summary>
		internal void Adopt(InjectionBinding binding)
		{
			binding.binder = this;
			foreach (Type key in binding.keys)
			{
				Register(key, binding);
			}
		}

		public IInjectionBinding GetBinding<T>()
		{
			return GetBinding(typeof(T), null);
		}

		public IInjectionBinding GetBinding<T>(object name)
		{
			return GetBinding(typeof(T), name);
		}

		public virtual IInjectionBinding GetBinding(Type key, object name = null)
		{
			return FindLocal(key, name);
		}

		protected InjectionBinding FindLocal(Type key, object name)
		{
			lock (bindings)
			{
				List<InjectionBinding> list;
				if (!bindings.TryGetValue(key, out list))
				{
					return null;
				}
				for (int i = list.Count - 1; i >= 0; i--)
				{
					if (Equals(list[i].name, name))
					{
						return list[i];
					}
				}
				return null;
			}
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T), null);
		}

		public T GetInstance<T>(object name)
		{
			return (T)GetInstance(typeof(T), name);
		}

		public object GetInstance(Type key)
		{
			return GetInstance(key, null);
		}

		public virtual object GetInstance(Type key, object name)
		{
			IInjectionBinding binding = GetBinding(key, name);
			if (binding == null)
			{
				throw new InjectionException("InjectionBinder has no binding for " + key + (name == null ? "" : " named " + name));
			}
			return injector.Instantiate(binding);
		}

		public void Unbind<T>()
		{
			Unbind(typeof(T), null);
		}

		public void Unbind<T>(object name)
		{
			Unbind(typeof(T), name);
		}

		public virtual void Unbind(Type key, object name = null)
		{
			InjectionBinding binding;
			while ((binding = FindLocal(key, name)) != null)
			{
				Remove(binding);
			}
		}
	}
}
