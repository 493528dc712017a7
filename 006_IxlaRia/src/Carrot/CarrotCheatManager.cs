using System.Collections.Generic;

using UnityEngine;

namespace Carrot
{
	[AddComponentMenu ("Carrot/Cheats/Cheat Manager")]
	public class CarrotCheatManager : SingletonMonoBehaviour<CarrotCheatManager>
	{
		/// <summary>
		/// Shared by all command instances. The first ID handed out is "1", because the counter is
		/// incremented before it is read.
		/// </summary>
		private static uint UniqueID = 0;

		// Cheats
		CheatCommandDatabase Database = new CheatCommandDatabase();

		// Cheat Path
		string selectedCommandPath = string.Empty;

		/// <summary>
		/// Retrieve the command database used for displaying cheats.
		/// </summary>
		public CheatCommandDatabase CommandDatabase
		{
			get
			{
				return Database;
			}
		}

		/// <summary>
		/// <para>Get and set the currently selected command path, the last selected command path is saved.</para>
		/// The path consists of category names separated by 'CheatPath.PathSeparator'.
		/// </summary>
		public string SelectedCommandPath
		{
			get
			{
				// Return the last path selected
				return selectedCommandPath;
			}

			set
			{
                // The change event fires only when the value actually differs, so assigning the
                // current path again causes no refresh.
                if (selectedCommandPath != value)
                {
                    selectedCommandPath = value;
                    OnCheatPathChanged();
                }
			}
		}

		public delegate void CheatEventHandler ();
		public event CheatEventHandler CheatSetChanged;

		public delegate void CheatPathEventHandler (string path);
		public event CheatPathEventHandler CheatPathChanged;

		public CheatCommandGroup OpenPath (string ownerTag, string category)
		{
			return Database.OpenPath(ownerTag, category);
		}

		/// <summary>
		/// Removes all of the command set with the specified tag.
		/// </summary>
		/// <param name="ownerTag">Owner tag.</param>
		public void RemoveAll (string ownerTag)
		{
			// Every removal raises CheatSetChanged, even if nothing matched, so views rebuild
			// unconditionally.
			Database.Remove(ownerTag);
			OnCheatSetChanged();
		}

		/// <summary>
		/// Removes the entire category.
		/// </summary>
		/// <param name="category">Category.</param>
		public void RemoveCategory (string category)
		{
			Database.RemoveGroup(category);
			OnCheatSetChanged();
		}

		/// <summary>
		/// Removes a single command from the command set.
		/// </summary>
		/// <param name="ownerTag">Owner tag.</param>
		/// <param name="commandName">Command name.</param>
		public void RemoveSingle (string ownerTag, string commandName)
		{
			Database.Remove(ownerTag, commandName);
			OnCheatSetChanged();
		}

		public static void CommandAssignUniqueID (CheatCommandBase command)
		{
			// Incremented before use, so no command ever gets ID "0". The counter is static and is
			// never reset for the life of the domain.
			CarrotCheatManager.UniqueID++;
			command.ID = CarrotCheatManager.UniqueID.ToString();
		}

		#region Callbacks
		void OnCheatSetChanged ()
		{
			if (CheatSetChanged != null)
			{
				CheatSetChanged();
			}
		}

		void OnCheatPathChanged ()
		{
			if (CheatPathChanged != null)
			{
				CheatPathChanged(SelectedCommandPath);
			}
		}
		#endregion
	}
}
