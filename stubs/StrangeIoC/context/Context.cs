// Stand-in for StrangeIoC: strange.extensions.context.impl Context, CrossContext and MVCSContext.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace strange.extensions.context.impl
{
	/// <summary>The base context: the first one made becomes <see cref="firstContext"/>, later ones
	/// are added to it as children.</summary>
	public class Context : IContext
	{
		/// <summary>The root context of the app; the parent of every context made after it.</summary>
		public static IContext firstContext;

		protected bool autoStartup;

		public object contextView { get; set; }

		public Context()
		{
		}

		public Context(object view) : this(view, ContextStartupFlags.AUTOMATIC)
		{
		}

		/// <summary>Maps nothing yet: the caller runs Start(), which launches when autoLaunch is true.</summary>
		public Context(object view, bool autoLaunch)
			: this(view, autoLaunch ? ContextStartupFlags.MANUAL_MAPPING : ContextStartupFlags.MANUAL_MAPPING | ContextStartupFlags.MANUAL_LAUNCH)
		{
		}

		public Context(object view, ContextStartupFlags flags)
		{
			object firstView = firstContext == null ? null : firstContext.GetContextView();
			// A first context whose root GameObject was destroyed no longer counts.
			if (firstView == null || (firstView is UnityEngine.Object && (UnityEngine.Object)firstView == null))
			{
				firstContext = this;
			}
			else
			{
				firstContext.AddContext(this);
			}
			SetContextView(view);
			// The view knows its context from here on, so a context that starts at once can reach it through its view.
			IContextView contextViewBehaviour = view as IContextView;
			if (contextViewBehaviour != null && contextViewBehaviour.context == null)
			{
				contextViewBehaviour.context = this;
			}
			addCoreComponents();
			autoStartup = (flags & ContextStartupFlags.MANUAL_LAUNCH) == 0;
			if ((flags & ContextStartupFlags.MANUAL_MAPPING) == 0)
			{
				Start();
			}
		}

		public virtual void SetContextView(object view)
		{
			contextView = view;
		}

		public object GetContextView()
		{
			return contextView;
		}

		protected virtual void addCoreComponents()
		{
		}

		protected virtual void instantiateCoreComponents()
		{
		}

		protected virtual void mapBindings()
		{
		}

		protected virtual void postBindings()
		{
		}

		/// <summary>Builds the core parts, maps the bindings and, unless launching is manual, launches.</summary>
		public virtual IContext Start()
		{
			instantiateCoreComponents();
			mapBindings();
			postBindings();
			if (autoStartup)
			{
				Launch();
			}
			return this;
		}

		public virtual void Launch()
		{
		}

		public virtual IContext AddContext(IContext context)
		{
			return this;
		}

		/// <summary>Removing the first context clears it; any other context is told it is removed.</summary>
		public virtual IContext RemoveContext(IContext context)
		{
			if (context == firstContext)
			{
				firstContext = null;
			}
			else if (context != null)
			{
				context.OnRemove();
			}
			return this;
		}

		public virtual void OnRemove()
		{
		}

		public virtual void AddView(object view)
		{
		}

		public virtual void RemoveView(object view)
		{
		}
	}

	/// <summary>A context whose CrossContext() bindings live in one binder shared by the whole
	/// context tree, so children resolve them (and share their singletons).</summary>
	public class CrossContext : Context, ICrossContextCapable
	{
		private ICrossContextInjectionBinder _injectionBinder;

		public CrossContext() : base()
		{
		}

		public CrossContext(object view) : base(view)
		{
		}

		public CrossContext(object view, bool autoLaunch) : base(view, autoLaunch)
		{
		}

		public CrossContext(object view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		public ICrossContextInjectionBinder injectionBinder
		{
			get
			{
				if (_injectionBinder == null)
				{
					_injectionBinder = new CrossContextInjectionBinder();
				}
				return _injectionBinder;
			}
			set { _injectionBinder = value; }
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			if (injectionBinder.CrossContextBinder == null)
			{
				injectionBinder.CrossContextBinder = new InjectionBinder();
			}
		}

		public override IContext AddContext(IContext context)
		{
			base.AddContext(context);
			var child = context as ICrossContextCapable;
			if (child != null)
			{
				AssignCrossContext(child);
			}
			return this;
		}

		public virtual void AssignCrossContext(ICrossContextCapable child)
		{
			child.injectionBinder.CrossContextBinder = injectionBinder.CrossContextBinder;
		}

		public virtual void RemoveCrossContext(ICrossContextCapable child)
		{
		}

		public override IContext RemoveContext(IContext context)
		{
			var child = context as ICrossContextCapable;
			if (child != null && context != this)
			{
				RemoveCrossContext(child);
			}
			return base.RemoveContext(context);
		}
	}

	/// <summary>The context the app's contexts derive from: injection binder, command binder and
	/// mediation binder, the context view and the context itself bound by name (ContextKeys).</summary>
	public class MVCSContext : CrossContext
	{
		private readonly List<object> viewCache = new List<object>();

		public MVCSContext() : base()
		{
		}

		public MVCSContext(MonoBehaviour view) : base(view)
		{
		}

		public MVCSContext(MonoBehaviour view, bool autoLaunch) : base(view, autoLaunch)
		{
		}

		public MVCSContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		public ICommandBinder commandBinder { get; set; }
		public IMediationBinder mediationBinder { get; set; }

		/// <summary>The context view is kept as the GameObject of the MonoBehaviour handed in.</summary>
		public override void SetContextView(object view)
		{
			var behaviour = view as MonoBehaviour;
			contextView = behaviour != null ? behaviour.gameObject : view;
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			injectionBinder.Bind<IInjectionBinder>().ToValue(injectionBinder);
			injectionBinder.Bind<IContext>().ToValue(this).ToName(ContextKeys.CONTEXT);
			injectionBinder.Bind<ICommandBinder>().To<CommandBinder>().ToSingleton();
			injectionBinder.Bind<IMediationBinder>().To<MediationBinder>().ToSingleton();
			var root = contextView as GameObject;
			if (root != null)
			{
				injectionBinder.Bind<GameObject>().ToValue(root).ToName(ContextKeys.CONTEXT_VIEW);
			}
		}

		protected override void instantiateCoreComponents()
		{
			base.instantiateCoreComponents();
			commandBinder = injectionBinder.GetInstance<ICommandBinder>();
			mediationBinder = injectionBinder.GetInstance<IMediationBinder>();
		}

		/// <summary>Views that came before the mediation binder existed are mediated now.</summary>
		protected override void postBindings()
		{
			base.postBindings();
			object[] waiting = viewCache.ToArray();
			viewCache.Clear();
			foreach (object view in waiting)
			{
				mediationBinder.Trigger(MediationEvent.AWAKE, view as IView);
			}
		}

		/// <summary>Registers a view: it is injected and its mediators are made (at once, or after the
		/// bindings are mapped). A view registers once.</summary>
		public override void AddView(object view)
		{
			var v = view as IView;
			if (v == null || v.registeredWithContext)
			{
				return;
			}
			v.registeredWithContext = true;
			v.context = this;
			if (mediationBinder != null)
			{
				mediationBinder.Trigger(MediationEvent.AWAKE, v);
			}
			else
			{
				viewCache.Add(view);
			}
		}

		public override void RemoveView(object view)
		{
			var v = view as IView;
			if (v == null)
			{
				return;
			}
			viewCache.Remove(view);
			if (mediationBinder != null)
			{
				mediationBinder.Trigger(MediationEvent.DESTROYED, v);
			}
		}

		/// <summary>A removed context stops reacting to signals (its command bindings go).</summary>
		public override void OnRemove()
		{
			base.OnRemove();
			var binder = commandBinder as CommandBinder;
			if (binder != null)
			{
				binder.UnbindAll();
			}
		}
	}
}
