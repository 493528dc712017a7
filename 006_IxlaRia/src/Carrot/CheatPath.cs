using System;
namespace Carrot
{
	public class CheatPath
	{
		public static readonly char PathSeparator = '~';

		public CheatPath ()
		{
		}

		/// <summary>
		/// Retrieves the first category from a path.
		/// </summary>
		/// <returns>The category.</returns>
		/// <param name="path">Path.</param>
		public static string GetCategory(string path)
		{
			// Index 0 is treated like no separator, so a path that starts with '~' is returned
			// whole. For example "Player~Health" gives "Player", and "Player" stays as it is.
			int index = path.IndexOf(PathSeparator);
			if (index > 0)
			{
				return path.Substring(0, index);
			}
			return path;
		}

		/// <summary>
		/// Removes the last group from a path. 
		/// Returns an empty string if the last group would be the root node.
		/// </summary>
		/// <returns>The path with the last group removed.</returns>
		/// <param name="path">Path.</param>
		public static string RemoveLastGroup(string path)
		{
			// For "A~B~C" the result is "A~B". For "A" or "~A" the result is empty.
			int index = path.LastIndexOf(PathSeparator);
			if (index > 0)
			{
				return path.Substring(0, index);
			}
			// Last group is the root node, return an empty string
			return string.Empty;
		}
	}
}
