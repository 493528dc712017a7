namespace BravoNor.Application
{
	/// <summary>
	/// Base class for commands whose execution takes a certain amount of time to finish.
	/// </summary>
	public abstract class TimedCommand : HeroesCommand
	{
		/// <summary>
		/// Protected so only subclasses can construct it.
		/// </summary>
		protected TimedCommand()
		{
		}

		/// <summary>
		/// Sealing the Execute function. No inheritor can override the hidden execute, an
		/// inheritor can only override the OnExecute method.
		/// </summary>
		public sealed override void Execute()
		{
			OnExecute();
		}

		protected abstract void OnExecute();
	}
}
