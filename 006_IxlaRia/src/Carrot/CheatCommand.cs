namespace Carrot
{
	public class CheatCommand : CheatCommandBase
	{
		public delegate void CheatCommandActivated (string data);

		public string Context;
		public event CheatCommandActivated CommandActivated;

		/// <summary>
		/// Create a new cheat command.
		/// </summary>
		/// <param name="name">Name of the command on the cheat board.</param>
		/// <param name="callback">Callback to call when the command is activated.</param>
		/// <param name="context">Data to pass to the callback when the command is activated.</param>
		public CheatCommand(string name, CheatCommandActivated callback, string context="")
		: base ()
		{
			this.Name = name;
			this.Context = context;
			// A null callback is allowed and leaves the command with no subscribers, so activating
			// it does nothing until a handler is added to CommandActivated.
			if (callback != null)
			{
				this.CommandActivated += callback;
			}
		}

		/// <summary>
		/// Create a new cheat command.
		/// </summary>
		/// <param name="ownerTag">A tag that is used to identify the owner of the cheat command. Used when removing groups of cheats.</param>
		/// <param name="name">Name of the command on the cheat board.</param>
		/// <param name="callback">Callback to call when the command is activated.</param>
		/// <param name="context">Data to pass to the callback when the command is activated.</param>
		public CheatCommand(string ownerTag, string name, CheatCommandActivated callback, string context="")
		: base ()
		{
			this.OwnerTag = ownerTag;
			this.Name = name;
			this.Context = context;
			if (callback != null)
			{
				// Same rule as the name-only constructor: null adds no handler.
				this.CommandActivated += callback;
			}
		}

		/// <summary>
		/// Create a new cheat command (convenience method).
		/// </summary>
		/// <returns>The new cheat command.</returns>
		/// <param name="name">Name of the command on the cheat board.</param>
		/// <param name="callback">Callback to call when the command is activated.</param>
		/// <param name="context">Data to pass to the callback when the command is activated.</param>
		public static CheatCommand Create(string name, CheatCommandActivated callback, string context="")
		{
			return new CheatCommand(name, callback, context);
		}

		/// <summary>
		/// Create a new cheat command (convenience method).
		/// </summary>
		/// <returns>The new cheat command.</returns>
		/// <param name="ownerTag">A tag that is used to identify the owner of the cheat command. Used when removing groups of cheats.</param>
		/// <param name="name">Name of the command on the cheat board.</param>
		/// <param name="callback">Callback to call when the command is activated.</param>
		/// <param name="context">Data to pass to the callback when the command is activated.</param>
		public static CheatCommand Create(string ownerTag, string name, CheatCommandActivated callback, string context="")
		{
			return new CheatCommand(ownerTag, name, callback, context);
		}

		public override void OnActivate (string path)
		{
			if (CommandActivated != null)
			{
				// The stored Context is passed to every subscriber, not the path argument, so one
				// callback can serve several commands told apart by their context string.
				CommandActivated.Invoke(Context);
			}
		}
	}
}
