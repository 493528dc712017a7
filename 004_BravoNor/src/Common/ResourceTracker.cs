using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Common
{
	/// <summary>
	/// Counts references to loaded resources by path and unloads a resource once its count reaches
	/// zero.
	/// </summary>
	public class ResourceTracker
	{
		[Inject] public ResourceLoader ResourceLoader {private get; set; }
		[Inject] public ChannelLogger Logger { private get; set; }
		
		private readonly Dictionary<string, int> TrackedResources = new Dictionary<string, int>();

		public void IncrementReferenceCount(string resourcePath)
		{
			int refCount;
			// A path not yet tracked leaves refCount at 0, so its first increment stores 1.
			TrackedResources.TryGetValue(resourcePath, out refCount);

			TrackedResources[resourcePath] = refCount + 1;
		}
		
		public int DecrementResourceCount(string resourcePath)
		{
			int refCount;
			// An untracked path is left alone and the method returns 0.
			if(TrackedResources.TryGetValue(resourcePath, out refCount))
			{
				TrackedResources[resourcePath] = --refCount;
				
				Logger.LogDebug("RESOURCE_LOADING", () => $"Setting Ref Count For {resourcePath} to {refCount}");
				UnloadResourceIfUnused(resourcePath, refCount);
			}
			
			return refCount;
		}

		private void UnloadResourceIfUnused(string resourcePath, int refCount)
		{
			if(refCount < 0)
			{
				Logger.LogError("RESOURCE_LOADING", () => $"Invalid reference count for {resourcePath} of {refCount}");
			}

			// The entry is removed before unloading, so a later increment starts again from 1. For
			// example, two increments then two decrements give 1, then 0 and an unload.
			if(refCount <= 0)
			{
				TrackedResources.Remove(resourcePath);
				ResourceLoader.UnloadAsset(resourcePath);
			}
		}
	}
}
