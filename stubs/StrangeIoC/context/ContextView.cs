// Stand-in for StrangeIoC: strange.extensions.context.impl.ContextView, the MonoBehaviour at the root of a context.
using strange.extensions.context.api;
using UnityEngine;

namespace strange.extensions.context.impl
{
	/// <summary>Holds the context of its GameObject; views below it register with that context.
	/// When destroyed it removes its context from the first context.</summary>
	public class ContextView : MonoBehaviour, IContextView
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy()
		{
			if (context != null && Context.firstContext != null)
			{
				Context.firstContext.RemoveContext(context);
			}
		}
	}
}
