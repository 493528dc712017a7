using System.Collections;
using UnityEngine;

namespace LanroNix.DraperClient
{
	/// <summary>
	/// An ad's picture, downloaded from its address.
	/// </summary>
	public class AdImage
	{
		private Texture2D texture;

		public IEnumerator Load(string url)
		{
			// Cleared first, so an empty address or a failed download leaves IsLoaded false rather
			// than keeping the old picture.
			texture = null;
			if (string.IsNullOrEmpty(url))
			{
				yield break;
			}
			WWW download = new WWW(url);
			yield return download;
			if (string.IsNullOrEmpty(download.error) && download.bytes != null)
			{
				// LoadImage replaces the 2x2 size with the image's own size.
				Texture2D loaded = new Texture2D(2, 2);
				if (loaded.LoadImage(download.bytes))
				{
					texture = loaded;
				}
			}
		}

		public bool IsLoaded()
		{
			return texture != null;
		}

		public Texture2D GetTexture()
		{
			return texture;
		}
	}
}
