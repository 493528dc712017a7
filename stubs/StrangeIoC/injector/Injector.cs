// Stand-in for StrangeIoC: strange.extensions.injector.impl.Injector and InjectorFactory, which build and fill instances.
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.extensions.injector.api;
using strange.extensions.reflector.api;
using strange.extensions.reflector.impl;

namespace strange.extensions.injector.impl
{
	/// <summary>Builds instances for bindings: DEFAULT makes a new one each time, SINGLETON makes one and
	/// keeps it, VALUE hands out the bound object (injected once).</summary>
	public class InjectorFactory : IInjectorFactory
	{
		public object Get(IInjectionBinding binding, IInjector injector)
		{
			var b = binding as InjectionBinding;
			switch (binding.type)
			{
				case InjectionBindingType.VALUE:
					if (b != null && !b.valueInjected && binding.value != null)
					{
						b.valueInjected = true;
						injector.Inject(binding.value);
					}
					return binding.value;
				case InjectionBindingType.SINGLETON:
					lock (binding)
					{
						if (binding.value != null)
						{
							return binding.value;
						}
						object instance = Create(b.BuildType, injector);
						// Kept before injection so singletons that need each other can be built.
						b.value = instance;
						injector.Inject(instance);
						return instance;
					}
				default:
					return injector.Inject(Create(b.BuildType, injector));
			}
		}

		/// <summary>Calls the chosen constructor with its parameters taken from the binder.</summary>
		public static object Create(Type type, IInjector injector)
		{
			if (type.IsInterface || type.IsAbstract)
			{
				throw new InjectionException("Cannot instantiate " + type + ": it is abstract and bound to no concrete type");
			}
			IReflectedClass reflected = injector.reflector.Get(type);
			if (reflected.constructor == null)
			{
				if (type.IsValueType)
				{
					return Activator.CreateInstance(type);
				}
				throw new InjectionException("Cannot instantiate " + type + ": no constructor");
			}
			Type[] parameterTypes = reflected.constructorParameters;
			var args = new object[parameterTypes.Length];
			for (int i = 0; i < args.Length; i++)
			{
				args[i] = injector.binder.GetInstance(parameterTypes[i]);
			}
			try
			{
				return reflected.constructor.Invoke(args);
			}
			catch (TargetInvocationException e)
			{
				throw new InjectionException("Constructor of " + type + " failed: " + e.InnerException.Message, e.InnerException);
			}
		}
	}

	public class Injector : IInjector
	{
		public Injector()
		{
			factory = new InjectorFactory();
			reflector = new ReflectionBinder();
		}

		public IInjectionBinder binder { get; set; }
		public IInjectorFactory factory { get; set; }
		public IReflectionBinder reflector { get; set; }

		public object Instantiate(IInjectionBinding binding)
		{
			return factory.Get(binding, this);
		}

		/// <summary>Fills every [Inject] property of the target from the binder, then runs its
		/// [PostConstruct] methods.</summary>
		public object Inject(object target)
		{
			if (target == null)
			{
				throw new InjectionException("Cannot inject into null");
			}
			IReflectedClass reflected = reflector.Get(target.GetType());
			foreach (KeyValuePair<PropertyInfo, object> setter in reflected.setters)
			{
				object value;
				try
				{
					value = binder.GetInstance(setter.Key.PropertyType, setter.Value);
				}
				catch (InjectionException e)
				{
					throw new InjectionException(e.Message + " (injecting " + target.GetType().Name + "." + setter.Key.Name + ")", e);
				}
				setter.Key.SetValue(target, value);
			}
			foreach (MethodInfo post in reflected.postConstructors)
			{
				try
				{
					post.Invoke(target, null);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			return target;
		}
	}
}
