// Stand-in for StrangeIoC: strange.extensions.command.api, the command contracts.
using System;
using strange.framework.api;

namespace strange.extensions.command.api
{
	public interface ICommand
	{
		void Execute();
		void Retain();
		void Release();
		void Fail();
		bool retain { get; }
	}

	public interface ICommandBinding : IBinding
	{
		new ICommandBinding To<T>();
		new ICommandBinding To(object commandType);
		/// <summary>Runs the commands one after another: each starts when the one before is released;
		/// a failed command ends the run.</summary>
		ICommandBinding InSequence();
		/// <summary>The binding is removed when it fires, so it runs once.</summary>
		ICommandBinding Once();
		/// <summary>The handler runs when every command of a run has finished without failing.</summary>
		ICommandBinding OnCompletion(ExecuteActionCommandBindingCompletionHandler handler);
	}

	public interface ICommandBinder : IBinder
	{
		new ICommandBinding Bind<T>();
		ICommandBinding Bind(object key);
		void Unbind(object key);
	}

	/// <summary>Completion handler that calls an action (e.g. the Dispatch of a signal that starts
	/// the next chain of commands).</summary>
	public class ExecuteActionCommandBindingCompletionHandler
	{
		private readonly Action action;

		public ExecuteActionCommandBindingCompletionHandler(Action action)
		{
			this.action = action;
		}

		public void OnComplete()
		{
			if (action != null)
			{
				action();
			}
		}
	}
}
