namespace Carrot
{
	/// <summary>
	/// Interface for cheat commands. Override OnActivate to use this as a base class for creating more complex actions.
	/// </summary>
	public abstract class CheatCommandBase : ICarrotDatabaseElement
	{
		public string Name;
		public string OwnerTag;
		public string ID;

		public CheatCommandBase()
		{
			// Every command draws its ID from a shared static counter at construction, so two
			// commands created with the same name still get distinct keys.
			CarrotCheatManager.CommandAssignUniqueID(this);
		}

		/// <summary>
		/// Called when the command is activated.
		/// </summary>
		/// <param name="path">Path to the cheat command.</param>
		public abstract void OnActivate(string path);

		/// <summary>
		/// Called when the command is de-activated.
		/// </summary>
		/// <param name="path">Path to the cheat command.</param>
		public virtual void OnDeactivate(string path)
		{
		}

		/// <summary>
		/// Key used to locate this cheat without using a query.
		/// </summary>
		public string Key
		{
			get
			{
				// Key is the ID string, so lookups by key depend on the counter assigned in the
				// constructor and not on Name.
				return this.ID;
			}
		}

		/// <summary>
		/// True if the category should be removed.
		/// </summary>
		public virtual bool IsEmpty()
		{
			// Plain commands never report empty; only overrides let a container ask to be removed.
			return false;
		}

		/// <summary>
		/// Remove this cheat.
		/// </summary>
		/// <param name="ownerTag">Owner tag.</param>
		public virtual void Remove(string ownerTag)
		{
		}

		/// <summary>
		/// Remove this cheat.
		/// </summary>
		/// <param name="ownerTag">Owner tag.</param>
		/// <param name="name">Name of the cheat to remove.</param>
		public virtual void Remove(string ownerTag, string name)
		{
		}

		/// <summary>
		/// Remove cheat sets from the database.
		/// </summary>
		/// <param name="groupName">Name of the cheat group.</param>
		public virtual void RemoveGroup(string groupName)
		{
		}
	}
}
