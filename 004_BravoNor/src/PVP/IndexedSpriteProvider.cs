/*
 * Loads Unity sprites by integer index and caches them per instance. Subclasses supply a path
 * format and a way to fill in the index. ResourceLoader is used only when the cache has no sprite
 * for that index.
 */
using System.Collections.Generic;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.PVP
{
	public abstract class IndexedSpriteProvider
	{
		[Inject] public ResourceLoader ResourceLoader { private get; set; }

		private readonly Dictionary<int, Sprite> Sprites = new Dictionary<int, Sprite>();

		public virtual Sprite GetSpriteAt(int index)
		{
			Sprite sprite;
			Sprites.TryGetValue(index, out sprite);

			// TryGetValue leaves sprite null on a miss. A cached null from a failed load also
			// lands here, so that index is loaded again on the next call.
			if (null == sprite)
			{
				string pathFormat = GetSpritePathFormat();
				string path = GetSpritePath(pathFormat, index);
				sprite = ResourceLoader.LoadResource<Sprite>(path);
				// The indexer overwrites any earlier entry, including a null one.
				Sprites[index] = sprite;
			}

			return sprite;
		}

		protected abstract string GetSpritePath(string pathFormat, int index);
		protected abstract string GetSpritePathFormat();
	}
}
