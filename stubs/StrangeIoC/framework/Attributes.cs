// Stand-in for StrangeIoC: the global injection attributes (Inject, PostConstruct, Construct, Implements).
using System;
using strange.extensions.injector.api;

/// <summary>Marks a property to be filled by the injector; an optional name picks a named binding.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public class Inject : Attribute
{
	public Inject() { }

	public Inject(object name)
	{
		this.name = name;
	}

	public object name { get; set; }
}

/// <summary>Marks a method that runs after all properties were injected.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
public class PostConstruct : Attribute
{
}

/// <summary>Marks the constructor the injector uses; its parameters are resolved from the binder.</summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false, Inherited = true)]
public class Construct : Attribute
{
}

/// <summary>Implicit binding: the marked class is bound (as a singleton) to the given type when its namespace is scanned.</summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
public class Implements : Attribute
{
	public Implements() { }

	public Implements(Type t, InjectionBindingScope scope = InjectionBindingScope.SINGLE_CONTEXT)
	{
		DefaultInterface = t;
		Scope = scope;
	}

	public Implements(InjectionBindingScope scope)
	{
		Scope = scope;
	}

	public Type DefaultInterface { get; set; }
	public InjectionBindingScope Scope { get; set; }
}
