using System.Collections;

namespace BravoNor.Utilities
{
	public static class HashtableExtensions
	{
		// Remove all of the keys specified from the given hashtable
		public static Hashtable ExceptKeys(this Hashtable hashtable, params string[] keys)
		{
			foreach (string key in keys)
			{
				hashtable.Remove(key);
			}

			return hashtable;
		}
	}
}
