// Stand-in for StrangeIoC: strange.extensions.injector.impl.CrossContextInjectionBinder, a context's binder that falls back on the shared cross-context binder.
using System;
using strange.extensions.injector.api;

namespace strange.extensions.injector.impl
{
	/// <summary>Bindings marked CrossContext() move to the shared binder (one per context tree), so
	/// every context sees them and their singletons are built once.</summary>
	public class CrossContextInjectionBinder : InjectionBinder, ICrossContextInjectionBinder
	{
		public IInjectionBinder CrossContextBinder { get; set; }

		internal override void MoveToCrossContext(InjectionBinding binding)
		{
			var shared = CrossContextBinder as InjectionBinder;
			if (shared == null || shared == this)
			{
				return;
			}
			Remove(binding);
			shared.Adopt(binding);
		}

		public override IInjectionBinding GetBinding(Type key, object name = null)
		{
			IInjectionBinding binding = FindLocal(key, name);
			if (binding == null && CrossContextBinder != null && CrossContextBinder != this)
			{
				binding = CrossContextBinder.GetBinding(key, name);
			}
			return binding;
		}

		public override void Unbind(Type key, object name = null)
		{
			if (FindLocal(key, name) != null)
			{
				base.Unbind(key, name);
			}
			else if (CrossContextBinder != null && CrossContextBinder != this)
			{
				CrossContextBinder.Unbind(key, name);
			}
		}
	}
}
