using System.Collections.Generic;

namespace BravoNor.Engine.Data
{
	/// <summary>
	/// A cache keyed by host name.
	/// </summary>
	public class SpkiHashCache
	{
		// key = host name, value = spki hash
		public readonly Dictionary<string, string> SpkiHashCacheRecords = new Dictionary<string, string>();
	}
}
