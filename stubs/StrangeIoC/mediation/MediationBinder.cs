// Stand-in for StrangeIoC: strange.extensions.mediation.impl.MediationBinder, which makes the mediators of registered views.
using System;
using System.Collections.Generic;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.framework.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class MediationBinding : IMediationBinding
	{
		internal readonly List<Type> mediators = new List<Type>();

		public MediationBinding(Type viewType)
		{
			key = viewType;
		}

		public object key { get; private set; }
		public object name { get { return null; } }

		public IMediationBinding To<T>()
		{
			return To(typeof(T));
		}

		public IMediationBinding To(object mediatorType)
		{
			var type = mediatorType as Type;
			if (type == null || !typeof(Component).IsAssignableFrom(type))
			{
				throw new MediationException("A view can only be bound to a mediator component type, not " + mediatorType);
			}
			if (!mediators.Contains(type))
			{
				mediators.Add(type);
			}
			return this;
		}

		IBinding IBinding.To<T>()
		{
			return To<T>();
		}

		IBinding IBinding.To(object mediatorType)
		{
			return To(mediatorType);
		}
	}

	public class MediationException : Exception
	{
		public MediationException(string message) : base(message) { }
	}

	/// <summary>Binds view types to mediator types. A registered view's unregistered child views register
	/// first; then the view is injected and each of its
	/// mediators is added to the view's GameObject, injected (the view is handed to it by its own
	/// type and its base types up to View) and OnRegister runs. A view with no binding of its own
	/// uses the binding of its nearest bound base type.</summary>
	public class MediationBinder : IMediationBinder
	{
		private readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding>();
		private readonly Dictionary<IView, List<Component>> mediated = new Dictionary<IView, List<Component>>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public IMediationBinding Bind<T>()
		{
			MediationBinding binding;
			if (!bindings.TryGetValue(typeof(T), out binding))
			{
				binding = new MediationBinding(typeof(T));
				bindings[typeof(T)] = binding;
			}
			return binding;
		}

		IBinding IBinder.Bind<T>()
		{
			return Bind<T>();
		}

		public IMediationBinding BindView<T>()
		{
			return Bind<T>();
		}

		public void Trigger(MediationEvent evt, IView view)
		{
			var behaviour = view as MonoBehaviour;
			if (behaviour == null)
			{
				return;
			}
			if (evt == MediationEvent.AWAKE)
			{
				Register(behaviour, view);
			}
			else
			{
				Remove(view);
			}
		}

		private void Register(MonoBehaviour behaviour, IView view)
		{
			// The views below a waking view register first (deepest first), so its mediator meets them injected.
			View[] children = behaviour.GetComponentsInChildren<View>(true);
			for (int i = children.Length - 1; i >= 0; i--)
			{
				if (children[i] != behaviour && !children[i].registeredWithContext)
				{
					children[i].registeredWithContext = true;
					children[i].context = view.context;
					Register(children[i], children[i]);
				}
			}
			injectionBinder.injector.Inject(behaviour);
			MediationBinding binding = null;
			var values = new InjectedValues();
			for (Type t = behaviour.GetType(); t != null && t != typeof(View) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				values.Add(t, behaviour);
				if (binding == null)
				{
					bindings.TryGetValue(t, out binding);
				}
			}
			if (binding == null || mediated.ContainsKey(view))
			{
				return;
			}
			var made = new List<Component>();
			mediated[view] = made;
			IInjector injector = values.Over(injectionBinder.injector);
			foreach (Type mediatorType in binding.mediators)
			{
				Component mediator = behaviour.gameObject.AddComponent(mediatorType);
				made.Add(mediator);
				injector.Inject(mediator);
				var m = mediator as IMediator;
				if (m != null)
				{
					m.OnRegister();
				}
			}
		}

		private void Remove(IView view)
		{
			List<Component> made;
			if (!mediated.TryGetValue(view, out made))
			{
				return;
			}
			mediated.Remove(view);
			foreach (Component mediator in made)
			{
				var m = mediator as IMediator;
				if (m != null)
				{
					m.OnRemove();
				}
				UnityEngine.Object.Destroy(mediator);
			}
		}
	}
}
