// Stand-in for StrangeIoC: strange.extensions.mediation.impl.View and Mediator, the MonoBehaviours of mediation.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.mediation.api;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	/// <summary>A view registers with the context of the nearest ContextView among its parents when
	/// it wakes; if none is found by Start it registers with the first context. When destroyed it
	/// leaves its context, which removes its mediators.</summary>
	public class View : MonoBehaviour, IView
	{
		public bool registeredWithContext { get; set; }
		public IContext context { get; set; }

		protected virtual void Awake()
		{
			if (!registeredWithContext)
			{
				bubbleToContext(false);
			}
		}

		protected virtual void Start()
		{
			if (!registeredWithContext)
			{
				bubbleToContext(true);
			}
		}

		protected virtual void OnDestroy()
		{
			if (registeredWithContext && context != null)
			{
				context.RemoveView(this);
			}
		}

		private void bubbleToContext(bool finalTry)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				var contextView = t.GetComponent<ContextView>();
				if (contextView != null && contextView.context != null)
				{
					contextView.context.AddView(this);
					return;
				}
			}
			if (finalTry && Context.firstContext != null)
			{
				Context.firstContext.AddView(this);
			}
		}
	}

	/// <summary>Made by the mediation binder as a component on its view's GameObject, injected
	/// with the view, then OnRegister; OnRemove when the view goes.</summary>
	public class Mediator : MonoBehaviour, IMediator
	{
		public virtual void OnRegister()
		{
		}

		public virtual void OnRemove()
		{
		}
	}
}
