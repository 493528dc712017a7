// Stand-in for StrangeIoC: strange.extensions.command.impl.Command, the base of the app's commands.
using strange.extensions.command.api;
using strange.extensions.injector.api;

namespace strange.extensions.command.impl
{
	/// <summary>A unit of work run by the command binder. A command that calls Retain() keeps its run
	/// waiting until it calls Release() (or Fail()).</summary>
	public class Command : ICommand
	{
		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public bool retain { get; private set; }
		public bool failed { get; private set; }

		/// <summary>The run this command belongs to while the binder executes it.</summary>
		internal CommandRun run;

		public virtual void Execute()
		{
			throw new CommandException("Command " + GetType() + " must override Execute()");
		}

		public virtual void Retain()
		{
			retain = true;
		}

		public virtual void Release()
		{
			retain = false;
			if (run != null)
			{
				run.Finished(this);
			}
		}

		public virtual void Fail()
		{
			failed = true;
			if (run != null)
			{
				run.Finished(this);
			}
		}
	}

	public class CommandException : System.Exception
	{
		public CommandException(string message) : base(message) { }
	}
}
