// Stand-in for StrangeIoC: strange.extensions.injector.impl.InjectionBinding, one binding of keys (+ name) to a type or value.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.framework.api;

namespace strange.extensions.injector.impl
{
	public class InjectionBinding : IInjectionBinding
	{
		private InjectionBinder owner;
		private readonly List<Type> keyList = new List<Type>();

		public InjectionBinding(InjectionBinder owner, Type key)
		{
			this.owner = owner;
			keyList.Add(key);
		}

		public Type[] keys { get { return keyList.ToArray(); } }
		public object key { get { return keyList[0]; } }
		public object name { get; private set; }
		public InjectionBindingType type { get; private set; }
		/// <summary>The concrete type to build (DEFAULT/SINGLETON), or the instance (VALUE, built SINGLETON).</summary>
		public object value { get; internal set; }
		public Type concreteType { get; private set; }
		public bool isCrossContext { get; private set; }
		/// <summary>A value is injected once, the first time it is handed out.</summary>
		internal bool valueInjected;
		internal InjectionBinder binder { get { return owner; } set { owner = value; } }

		public IInjectionBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		public IInjectionBinding Bind(Type key)
		{
			if (!keyList.Contains(key))
			{
				keyList.Add(key);
				owner.Register(key, this);
			}
			return this;
		}

		public IInjectionBinding To<T>()
		{
			return To(typeof(T));
		}

		public IInjectionBinding To(object target)
		{
			if (target is Type)
			{
				concreteType = (Type)target;
				return this;
			}
			return ToValue(target);
		}

		IBinding IBinding.To<T>()
		{
			return To<T>();
		}

		IBinding IBinding.To(object target)
		{
			return To(target);
		}

		public IInjectionBinding ToSingleton()
		{
			if (type != InjectionBindingType.VALUE)
			{
				type = InjectionBindingType.SINGLETON;
			}
			return this;
		}

		public IInjectionBinding ToValue(object o)
		{
			type = InjectionBindingType.VALUE;
			value = o;
			valueInjected = false;
			if (o != null && concreteType == null)
			{
				concreteType = o.GetType();
			}
			return this;
		}

		public IInjectionBinding ToName(object n)
		{
			name = n;
			return this;
		}

		public IInjectionBinding CrossContext()
		{
			if (!isCrossContext)
			{
				isCrossContext = true;
				owner.MoveToCrossContext(this);
			}
			return this;
		}

		/// <summary>The type to build: the one bound with To, else the key itself.</summary>
		internal Type BuildType
		{
			get { return concreteType ?? keyList[0]; }
		}

		public override string ToString()
		{
			return "binding " + string.Join(",", keyList) + (name == null ? "" : " named " + name) + " -> " + BuildType + " (" + type + ")";
		}
	}
}
