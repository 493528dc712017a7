// Stand-in for StrangeIoC: strange.extensions.command.impl.CommandBinder and SignalCommandBinder, which run bound commands.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using strange.extensions.signal.impl;
using strange.framework.api;

namespace strange.extensions.command.impl
{
	/// <summary>Binds keys to commands. Binding a key that is already bound adds to its binding.</summary>
	public class CommandBinder : ICommandBinder
	{
		protected readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding>();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public virtual ICommandBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		IBinding IBinder.Bind<T>()
		{
			return Bind<T>();
		}

		public virtual ICommandBinding Bind(object key)
		{
			CommandBinding binding;
			if (!bindings.TryGetValue(key, out binding))
			{
				binding = new CommandBinding(key);
				bindings[key] = binding;
				OnBound(binding);
			}
			return binding;
		}

		public virtual void Unbind(object key)
		{
			CommandBinding binding;
			if (bindings.TryGetValue(key, out binding))
			{
				bindings.Remove(key);
				OnUnbound(binding);
			}
		}

		/// <summary>Removes every binding (when the owning context goes).</summary>
		public void UnbindAll()
		{
			foreach (object key in new List<object>(bindings.Keys))
			{
				Unbind(key);
			}
		}

		protected virtual void OnBound(CommandBinding binding)
		{
		}

		protected virtual void OnUnbound(CommandBinding binding)
		{
		}

		/// <summary>Runs the commands bound to the key; each value is injected into them by its type.</summary>
		public void ReactTo(object key, params object[] values)
		{
			var injected = new InjectedValues();
			foreach (object value in values)
			{
				if (value != null)
				{
					injected.Add(value.GetType(), value);
				}
			}
			CommandBinding binding;
			if (bindings.TryGetValue(key, out binding))
			{
				Run(binding, injected);
			}
		}

		protected void Run(CommandBinding binding, InjectedValues values)
		{
			if (binding.isOneOff)
			{
				Unbind(binding.key);
			}
			new CommandRun(this, binding, values).Start();
		}

		internal Command CreateCommand(Type type, InjectedValues values)
		{
			IInjector injector = values.Over(injectionBinder.injector);
			var command = (Command)InjectorFactory.Create(type, injector);
			injector.Inject(command);
			return command;
		}

	}

	/// <summary>Command binder keyed by signals: Bind&lt;TSignal&gt;() takes the signal from the
	/// injection binder (bound as a singleton if it is not bound yet); when the signal is
	/// dispatched its values are injected into the commands by the signal's declared types.</summary>
	public class SignalCommandBinder : CommandBinder
	{
		private readonly Dictionary<CommandBinding, Action<BaseSignal, object[]>> listeners = new Dictionary<CommandBinding, Action<BaseSignal, object[]>>();

		public override ICommandBinding Bind<T>()
		{
			return Bind(typeof(T));
		}

		public override ICommandBinding Bind(object key)
		{
			return base.Bind(ResolveSignal(key));
		}

		public override void Unbind(object key)
		{
			var type = key as Type;
			if (type == null || injectionBinder.GetBinding(type) != null)
			{
				base.Unbind(ResolveSignal(key));
			}
		}

		private object ResolveSignal(object key)
		{
			var type = key as Type;
			if (type == null)
			{
				return key;
			}
			if (!typeof(BaseSignal).IsAssignableFrom(type))
			{
				throw new CommandException("SignalCommandBinder binds signals only, not " + type);
			}
			if (injectionBinder.GetBinding(type) == null)
			{
				injectionBinder.Bind(type).ToSingleton();
			}
			return injectionBinder.GetInstance(type);
		}

		protected override void OnBound(CommandBinding binding)
		{
			var signal = binding.key as BaseSignal;
			if (signal == null)
			{
				throw new CommandException("SignalCommandBinder binds signals only, not " + binding.key);
			}
			Action<BaseSignal, object[]> listener = (s, values) =>
			{
				Type[] types = s.GetTypes();
				var injected = new InjectedValues();
				for (int i = 0; i < types.Length; i++)
				{
					injected.Add(types[i], values[i]);
				}
				Run(binding, injected);
			};
			listeners[binding] = listener;
			signal.AddBaseListener(listener, false);
		}

		protected override void OnUnbound(CommandBinding binding)
		{
			Action<BaseSignal, object[]> listener;
			if (listeners.TryGetValue(binding, out listener))
			{
				listeners.Remove(binding);
				((BaseSignal)binding.key).RemoveBaseListener(listener);
			}
		}
	}
}
