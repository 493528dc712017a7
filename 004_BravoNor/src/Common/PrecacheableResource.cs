using System;

namespace BravoNor.Common
{
	/// <summary>
	/// A view that loads its assets into a ResourceCache ahead of use and calls back when they are cached.
	/// </summary>
	public interface PrecacheableResource
	{
		void Precache(ResourceCache cache, Action onCached);
	}
}
