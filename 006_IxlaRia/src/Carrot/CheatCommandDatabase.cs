using System.Collections.Generic;

namespace Carrot
{
	/// <summary>
	/// All cheats, under top-level categories. A path names a category and its sub-groups joined by
	/// CheatPath.PathSeparator; commands are found by their Key.
	/// </summary>
	public class CheatCommandDatabase
	{
		private readonly List<CheatCommandGroup> TopGroups = new List<CheatCommandGroup>();

		/// <summary>
		/// The top-level category of that name, made if it is not there yet.
		/// </summary>
		public CheatCommandGroup OpenPath(string ownerTag, string category)
		{
			CheatCommandGroup group = TopGroups.Find(g => g.Name == category);
			if (group == null)
			{
				group = new CheatCommandGroup(ownerTag, category);
				TopGroups.Add(group);
			}
			return group;
		}

		public List<string> GetTopGroupNames()
		{
			return TopGroups.ConvertAll(group => group.Name);
		}

		/// <summary>
		/// The contents of the group at the path; an unknown path gives an empty list.
		/// </summary>
		public List<ICarrotDatabaseElement> Query(string path)
		{
			List<ICarrotDatabaseElement> result = new List<ICarrotDatabaseElement>();
			string[] names = path.Split(CheatPath.PathSeparator);
			CheatCommandGroup group = TopGroups.Find(g => g.Name == names[0]);
			for (int i = 1; group != null && i < names.Length; i++)
			{
				group = group.FindGroup(names[i]);
			}
			if (group != null)
			{
				result.AddRange(group.Children);
			}
			return result;
		}

		public string FindPathForCommand(string key)
		{
			CheatCommandBase found;
			string path;
			return Find(key, out found, out path) ? path : string.Empty;
		}

		public void Activate(string key)
		{
			CheatCommandBase found;
			string path;
			if (Find(key, out found, out path))
			{
				found.OnActivate(path);
			}
		}

		public void Deactivate(string key)
		{
			CheatCommandBase found;
			string path;
			if (Find(key, out found, out path))
			{
				found.OnDeactivate(path);
			}
		}

		/// <summary>
		/// Removes every command of the owner; categories left empty go too.
		/// </summary>
		public void Remove(string ownerTag)
		{
			foreach (CheatCommandGroup group in TopGroups)
			{
				group.Remove(ownerTag);
			}
			TopGroups.RemoveAll(group => group.IsEmpty());
		}

		public void Remove(string ownerTag, string name)
		{
			foreach (CheatCommandGroup group in TopGroups)
			{
				group.Remove(ownerTag, name);
			}
			TopGroups.RemoveAll(group => group.IsEmpty());
		}

		/// <summary>
		/// Removes the groups of that name, at the top and below.
		/// </summary>
		public void RemoveGroup(string groupName)
		{
			TopGroups.RemoveAll(group => group.Name == groupName);
			foreach (CheatCommandGroup group in TopGroups)
			{
				group.RemoveGroup(groupName);
			}
		}

		private bool Find(string key, out CheatCommandBase found, out string path)
		{
			foreach (CheatCommandGroup group in TopGroups)
			{
				if (group.Key == key)
				{
					found = group;
					path = group.Name;
					return true;
				}
				if (group.FindPath(key, group.Name, out found, out path))
				{
					return true;
				}
			}
			found = null;
			path = null;
			return false;
		}
	}
}
