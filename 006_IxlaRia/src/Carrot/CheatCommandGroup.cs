using System.Collections.Generic;

namespace Carrot
{
	/// <summary>
	/// A category of cheats: commands and sub-groups. Activating a group selects its path in the
	/// cheat menu; deactivating it goes back to the parent path.
	/// </summary>
	public class CheatCommandGroup : CheatCommandBase
	{
		public readonly List<CheatCommandBase> Children = new List<CheatCommandBase>();

		public CheatCommandGroup(string ownerTag, string name)
			: base()
		{
			this.OwnerTag = ownerTag;
			this.Name = name;
		}

		/// <summary>
		/// A command without an owner tag takes the group's, so it goes when that owner's cheats are
		/// removed.
		/// </summary>
		public void Add(CheatCommand command)
		{
			if (string.IsNullOrEmpty(command.OwnerTag))
			{
				command.OwnerTag = OwnerTag;
			}
			Children.Add(command);
		}

		/// <summary>
		/// The sub-group of that name, made if it is not there yet.
		/// </summary>
		public CheatCommandGroup OpenPath(string name)
		{
			CheatCommandGroup group = FindGroup(name);
			if (group == null)
			{
				group = new CheatCommandGroup(OwnerTag, name);
				Children.Add(group);
			}
			return group;
		}

		public CheatCommandGroup FindGroup(string name)
		{
			foreach (CheatCommandBase child in Children)
			{
				CheatCommandGroup group = child as CheatCommandGroup;
				if (group != null && group.Name == name)
				{
					return group;
				}
			}
			return null;
		}

		public override void OnActivate(string path)
		{
			if (CarrotCheatManager.Exists)
			{
				CarrotCheatManager.Instance.SelectedCommandPath = path;
			}
		}

		public override void OnDeactivate(string path)
		{
			if (CarrotCheatManager.Exists)
			{
				CarrotCheatManager.Instance.SelectedCommandPath = CheatPath.RemoveLastGroup(path);
			}
		}

		public override bool IsEmpty()
		{
			return Children.Count == 0;
		}

		/// <summary>
		/// Removes the owner's commands here and below, then the sub-groups left empty.
		/// </summary>
		public override void Remove(string ownerTag)
		{
			foreach (CheatCommandBase child in Children)
			{
				child.Remove(ownerTag);
			}
			Children.RemoveAll(child => (!(child is CheatCommandGroup) && child.OwnerTag == ownerTag) || (child is CheatCommandGroup && child.IsEmpty()));
		}

		public override void Remove(string ownerTag, string name)
		{
			foreach (CheatCommandBase child in Children)
			{
				child.Remove(ownerTag, name);
			}
			Children.RemoveAll(child => (!(child is CheatCommandGroup) && child.OwnerTag == ownerTag && child.Name == name) || (child is CheatCommandGroup && child.IsEmpty()));
		}

		public override void RemoveGroup(string groupName)
		{
			Children.RemoveAll(child => child is CheatCommandGroup && child.Name == groupName);
			foreach (CheatCommandBase child in Children)
			{
				child.RemoveGroup(groupName);
			}
		}

		/// <summary>
		/// Collects the element with the key and its path below this group; the path of this group
		/// is given.
		/// </summary>
		public bool FindPath(string key, string path, out CheatCommandBase found, out string foundPath)
		{
			foreach (CheatCommandBase child in Children)
			{
				string childPath = path + CheatPath.PathSeparator + child.Name;
				if (child.Key == key)
				{
					found = child;
					foundPath = childPath;
					return true;
				}
				CheatCommandGroup group = child as CheatCommandGroup;
				if (group != null && group.FindPath(key, childPath, out found, out foundPath))
				{
					return true;
				}
			}
			found = null;
			foundPath = null;
			return false;
		}
	}
}
