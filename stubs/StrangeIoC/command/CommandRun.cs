// Stand-in for StrangeIoC (own helper of the command binder): one run of the commands of a binding.
using System;
using strange.extensions.command.api;
using strange.extensions.injector.impl;

namespace strange.extensions.command.impl
{
	/// <summary>Runs the commands of one firing of a binding, one after another (sequence) or all at
	/// once, and calls the completion handlers when all finished without a failure.</summary>
	internal class CommandRun
	{
		private readonly CommandBinder binder;
		private readonly CommandBinding binding;
		private readonly Type[] commands;
		private readonly InjectedValues values;
		private int next;
		private int pending;
		private bool stopped;

		public CommandRun(CommandBinder binder, CommandBinding binding, InjectedValues values)
		{
			this.binder = binder;
			this.binding = binding;
			this.values = values;
			commands = binding.commands.ToArray();
		}

		public void Start()
		{
			if (commands.Length == 0)
			{
				Complete();
			}
			else if (binding.isSequence)
			{
				Advance();
			}
			else
			{
				pending = commands.Length;
				foreach (Type type in commands)
				{
					if (stopped)
					{
						break;
					}
					Launch(type);
				}
			}
		}

		/// <summary>Starts the next command of a sequence. A command that finishes inside its
		/// Execute (a Release() there) starts the next one at once, before its Execute goes on, as
		/// the framework's binder does.</summary>
		private void Advance()
		{
			if (stopped)
			{
				return;
			}
			if (next >= commands.Length)
			{
				Complete();
				return;
			}
			Launch(commands[next++]);
		}

		private void Launch(Type type)
		{
			Command command = binder.CreateCommand(type, values);
			command.run = this;
			try
			{
				command.Execute();
			}
			catch
			{
				// A throwing command ends the run; the exception goes on to whoever dispatched.
				stopped = true;
				command.run = null;
				throw;
			}
			if (command.run == this && !command.retain)
			{
				Finished(command);
			}
		}

		/// <summary>Called once per command: when it returns from Execute unretained, or on its
		/// Release() or Fail().</summary>
		public void Finished(Command command)
		{
			if (command.run != this)
			{
				return;
			}
			command.run = null;
			if (command.failed)
			{
				stopped = true;
			}
			if (binding.isSequence)
			{
				Advance();
			}
			else if (--pending == 0 && !stopped)
			{
				Complete();
			}
		}

		private void Complete()
		{
			foreach (ExecuteActionCommandBindingCompletionHandler handler in binding.completionHandlers.ToArray())
			{
				handler.OnComplete();
			}
		}
	}
}
