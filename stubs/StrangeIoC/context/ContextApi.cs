// Stand-in for StrangeIoC: strange.extensions.context.api, the context contracts and keys.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.context.api
{
	/// <summary>Names of the values every context binds: its root GameObject and itself.</summary>
	public enum ContextKeys
	{
		CONTEXT,
		CONTEXT_VIEW
	}

	/// <summary>How a context starts: AUTOMATIC maps its bindings in the constructor and launches;
	/// MANUAL_MAPPING waits for Start(); MANUAL_LAUNCH makes Start() skip Launch().</summary>
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0,
		MANUAL_MAPPING = 1,
		MANUAL_LAUNCH = 2
	}

	public interface IContext
	{
		IContext Start();
		void Launch();
		IContext AddContext(IContext context);
		IContext RemoveContext(IContext context);
		void OnRemove();
		void AddView(object view);
		void RemoveView(object view);
		object GetContextView();
	}

	public interface IContextView
	{
		IContext context { get; set; }
	}

	/// <summary>A context whose injection binder shares a cross-context binder with its parent.</summary>
	public interface ICrossContextCapable
	{
		ICrossContextInjectionBinder injectionBinder { get; set; }
		void AssignCrossContext(ICrossContextCapable child);
		void RemoveCrossContext(ICrossContextCapable child);
	}
}
