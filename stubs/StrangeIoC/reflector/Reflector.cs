// Stand-in for StrangeIoC: strange.extensions.reflector, the cached reflection of injectable classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace strange.extensions.reflector.api
{
	/// <summary>What the injector needs to know about one class.</summary>
	public interface IReflectedClass
	{
		ConstructorInfo constructor { get; }
		Type[] constructorParameters { get; }
		KeyValuePair<PropertyInfo, object>[] setters { get; }
		MethodInfo[] postConstructors { get; }
	}

	public interface IReflectionBinder
	{
		IReflectedClass Get(Type type);
	}
}

namespace strange.extensions.reflector.impl
{
	using strange.extensions.reflector.api;

	public class ReflectedClass : IReflectedClass
	{
		public ConstructorInfo constructor { get; set; }
		public Type[] constructorParameters { get; set; }
		public KeyValuePair<PropertyInfo, object>[] setters { get; set; }
		public MethodInfo[] postConstructors { get; set; }
	}

	/// <summary>Reflects each class once: the [Construct] constructor (else the one with fewest
	/// parameters), the [Inject] properties with their names, and the [PostConstruct] methods.</summary>
	public class ReflectionBinder : IReflectionBinder
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private readonly Dictionary<Type, IReflectedClass> cache = new Dictionary<Type, IReflectedClass>();

		public IReflectedClass Get(Type type)
		{
			lock (cache)
			{
				IReflectedClass reflected;
				if (!cache.TryGetValue(type, out reflected))
				{
					reflected = Reflect(type);
					cache[type] = reflected;
				}
				return reflected;
			}
		}

		private static IReflectedClass Reflect(Type type)
		{
			var result = new ReflectedClass();
			ConstructorInfo[] ctors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ConstructorInfo chosen = ctors.FirstOrDefault(c => c.IsDefined(typeof(Construct), true));
			if (chosen == null)
			{
				IEnumerable<ConstructorInfo> usable = ctors.Where(c => c.IsPublic);
				if (!usable.Any())
				{
					usable = ctors;
				}
				chosen = usable.OrderBy(c => c.GetParameters().Length).FirstOrDefault();
			}
			result.constructor = chosen;
			result.constructorParameters = chosen == null ? new Type[0] : chosen.GetParameters().Select(p => p.ParameterType).ToArray();

			// Walk the hierarchy base-first so private setters of base classes are found too;
			// an overriding property is taken once (from the most derived declaration).
			var setters = new List<KeyValuePair<PropertyInfo, object>>();
			var seen = new HashSet<string>();
			var posts = new List<MethodInfo>();
			var seenMethods = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (PropertyInfo p in t.GetProperties(Members))
				{
					var inject = (Inject)p.GetCustomAttribute(typeof(Inject), true);
					if (inject == null || p.GetIndexParameters().Length > 0 || !seen.Add(p.Name))
					{
						continue;
					}
					PropertyInfo settable = p;
					// An override without a setter: look for the setter on the declaring base.
					for (Type b = t; settable.GetSetMethod(true) == null && b.BaseType != null; b = b.BaseType)
					{
						settable = b.BaseType.GetProperty(p.Name, Members) ?? settable;
					}
					setters.Add(new KeyValuePair<PropertyInfo, object>(settable, inject.name));
				}
				foreach (MethodInfo m in t.GetMethods(Members))
				{
					if (m.IsDefined(typeof(PostConstruct), true) && m.GetParameters().Length == 0 && seenMethods.Add(m.Name))
					{
						posts.Add(m);
					}
				}
			}
			setters.Reverse();
			posts.Reverse();
			result.setters = setters.ToArray();
			result.postConstructors = posts.ToArray();
			return result;
		}
	}
}
