// Stand-in for StrangeIoC: strange.extensions.command.impl.CommandBinding, a key (signal) bound to a list of commands.
using System;
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.framework.api;

namespace strange.extensions.command.impl
{
	public class CommandBinding : ICommandBinding
	{
		internal readonly List<Type> commands = new List<Type>();
		internal readonly List<ExecuteActionCommandBindingCompletionHandler> completionHandlers = new List<ExecuteActionCommandBindingCompletionHandler>();

		public CommandBinding(object key)
		{
			this.key = key;
		}

		public object key { get; private set; }
		public object name { get { return null; } }
		public bool isSequence { get; private set; }
		public bool isOneOff { get; private set; }

		public ICommandBinding To<T>()
		{
			return To(typeof(T));
		}

		public ICommandBinding To(object commandType)
		{
			var type = commandType as Type;
			if (type == null || !typeof(Command).IsAssignableFrom(type))
			{
				throw new CommandException("Only Command types can be bound to a command binding, not " + commandType);
			}
			commands.Add(type);
			return this;
		}

		IBinding IBinding.To<T>()
		{
			return To<T>();
		}

		IBinding IBinding.To(object commandType)
		{
			return To(commandType);
		}

		public ICommandBinding InSequence()
		{
			isSequence = true;
			return this;
		}

		public ICommandBinding Once()
		{
			isOneOff = true;
			return this;
		}

		public ICommandBinding OnCompletion(ExecuteActionCommandBindingCompletionHandler handler)
		{
			completionHandlers.Add(handler);
			return this;
		}
	}
}
