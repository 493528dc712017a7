/*
 * Keeps a category dropdown and a stack of command layers in step with the cheat manager's
 * database and selected path. Manager events only set flags, and Update does at most one refresh
 * per frame. A change to the cheat set rebuilds the dropdown, and a change to the path refills the
 * layers. Each layer shows the commands found by querying one more category of the path than the
 * layer before it.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Carrot
{
	/// <summary>
	/// A view for displaying a set of Carrot cheat commands.
	/// 
	/// Automatically updates the view based on the Cheat Command Database.
	/// </summary>
	[AddComponentMenu ("Carrot/Cheats/Internal/Carrot Cheat Command Group View")]
	public class CheatCommandGroupView : CarrotViewHandlerBase
	{
		[SerializeField]
		public GameObject CategoryDropdown;

		// A set of parents for widening the cheat selections
		[SerializeField]
		public GameObject[] CommandGroupDataAdaptorLayers;

		/// <summary>
		/// Top-level category shown in the dropdown; it is kept when the dropdown is rebuilt if it
		/// still exists.
		/// </summary>
		string SelectedGroup;
		/// <summary>
		/// Set by manager events and cleared in Update, so many events in one frame cause one
		/// refresh.
		/// </summary>
		bool Dirty;
		bool PathChanged;

		private void Start()
		{
			string selectedPath = string.Empty;
			if (CarrotCheatManager.Exists)
			{
				CarrotCheatManager.Instance.CheatSetChanged += OnCheatSetChanged;
				CarrotCheatManager.Instance.CheatPathChanged += OnCheatPathChanged;

				selectedPath = CarrotCheatManager.Instance.SelectedCommandPath;
				// Takes the text before the first separator; for example, "Player~Health" gives
				// "Player".
				SelectedGroup = CheatPath.GetCategory (selectedPath);
			}

			CarrotViewHandlerBase.SetDropdownCallback (CategoryDropdown, HandleGroupSelectionChange);

			PopulateCommandGroups (SelectedGroup);

			// Populating the dropdown reset the saved path to just the group name, so the full
			// saved path is put back here and the layers are drawn from it.
			if (!string.IsNullOrEmpty (selectedPath))
			{
				CarrotCheatManager.Instance.SelectedCommandPath = selectedPath;
				UpdateCommands (selectedPath);
			}
		}

		private void OnDestroy()
		{
			if (CarrotCheatManager.Exists)
			{
				CarrotCheatManager.Instance.CheatSetChanged -= OnCheatSetChanged;
				CarrotCheatManager.Instance.CheatPathChanged -= OnCheatPathChanged;
			}
		}

		private void Update()
		{
			if (Dirty)
			{
				// The rebuild resets the path, which raises PathChanged again when the path
				// differs, so the layers refresh on the next frame.
				PathChanged = false;

				PopulateCommandGroups(SelectedGroup);
				Dirty = false;
			}
			else if (PathChanged)
			{
				UpdateCommands(CarrotCheatManager.Instance.SelectedCommandPath);
				PathChanged = false;
			}
		}

		#region Callbacks
		void OnCheatSetChanged ()
		{
			Dirty = true;
		}

		void OnCheatPathChanged (string path)
		{
			PathChanged = true;
		}
		#endregion

		#region Display Updates
		void PopulateCommandGroups (string preferredGroupToSelect)
		{
			if (CarrotCheatManager.Exists)
			{
				List<string> commandGroupNames = CarrotCheatManager.Instance.CommandDatabase.GetTopGroupNames();
				// Sorting makes the fallback selection the alphabetically first group. If there
				// are no groups, the dropdown and the path are left unchanged.
				commandGroupNames.Sort();
				if (commandGroupNames.Count > 0)
				{
					SelectedGroup = commandGroupNames[0];
					if (!string.IsNullOrEmpty (preferredGroupToSelect) && commandGroupNames.Contains(preferredGroupToSelect))
					{
						SelectedGroup = preferredGroupToSelect;
					}

					CarrotViewHandlerBase.SetDropdownOptions(CategoryDropdown, commandGroupNames, SelectedGroup);

					SavePathSelection (SelectedGroup);
				}
			}
		}

		#region Selection callbacks
		void HandleGroupSelectionChange (int selection)
		{
			string newSelection = CarrotViewHandlerBase.GetDropdownOption(CategoryDropdown, selection);
			// An empty option is ignored, so the current group stays selected.
			if (!string.IsNullOrEmpty(newSelection))
			{
				SelectedGroup = newSelection;
				SavePathSelection (SelectedGroup);
			}
		}
		#endregion

		void SavePathSelection (string path)
		{
			CarrotCheatManager.Instance.SelectedCommandPath = SelectedGroup;
		}

		void UpdateCommands (string path)
		{
			// For example, "A~B~C" fills layer 0 from Query("A"), layer 1 from Query("A~B") and
			// layer 2 from Query("A~B~C").
			string[] categories = path.Split(CheatPath.PathSeparator);
			int categoryCount = categories.Length;
			if (categoryCount > CommandGroupDataAdaptorLayers.Length)
			{
				Debug.LogWarning("Can't show cheat path " + path + " as only " + CommandGroupDataAdaptorLayers.Length + " layers are available.");
				// Categories deeper than the available layers are not shown.
				categoryCount = CommandGroupDataAdaptorLayers.Length;
			}

			// Nothing is refreshed unless the cheat manager exists, as commands come from it.
			if (CarrotCheatManager.Exists && categoryCount > 0)
			{
				// Unfortunately, we can't just update the path on each step of navigation, so select all of the in the query
				string qualifier = string.Empty;
				for (int depth = 0; depth < categoryCount; depth++)
				{
					qualifier += categories[depth];

					// Update the drop down with all commands in the selected category
					List<ICarrotDatabaseElement> commands = CarrotCheatManager.Instance.CommandDatabase.Query(qualifier);
					if (CommandGroupDataAdaptorLayers[depth] != null)
					{
						CheatCommandDatabaseAdaptor dbAdaptor = CommandGroupDataAdaptorLayers[depth].GetComponent<CheatCommandDatabaseAdaptor>();
						if (dbAdaptor != null)
						{
							dbAdaptor.AdaptRecords(commands);
							dbAdaptor.SetVisible(true);
						}
					}

					qualifier += CheatPath.PathSeparator;
				}

				// Layers deeper than the path are emptied and hidden, so commands from an earlier,
				// longer path do not stay on screen.
				for (int depth = categoryCount; depth < CommandGroupDataAdaptorLayers.Length; depth++)
				{
					// Hide other layers that are not in use
					if (CommandGroupDataAdaptorLayers[depth] != null)
					{
						CheatCommandDatabaseAdaptor dbAdaptor = CommandGroupDataAdaptorLayers[depth].GetComponent<CheatCommandDatabaseAdaptor>();
						if (dbAdaptor != null)
						{
							dbAdaptor.AdaptRecords(new List<ICarrotDatabaseElement>());
							dbAdaptor.SetVisible(false);
						}
					}
				}
			}
		}
		#endregion
	}
}
