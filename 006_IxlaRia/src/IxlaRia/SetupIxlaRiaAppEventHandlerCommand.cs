using strange.extensions.command.impl;
using strange.extensions.context.api;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Puts the listener for the app's pause and quit on the context's object (once).
	/// </summary>
	public class SetupIxlaRiaAppEventHandlerCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		[Inject]
		public IxlaRiaLifecycleEventHandler LifecycleEventHandler { get; set; }

		public override void Execute()
		{
			IxlaRiaAppEventListener listener = contextView.GetComponent<IxlaRiaAppEventListener>();
			if (listener == null)
			{
				listener = contextView.AddComponent<IxlaRiaAppEventListener>();
			}
			listener.Handler = LifecycleEventHandler;
		}
	}
}
