/*
 * Turns an Image's rendering state into an int key for the material cache: main texture, color and
 * maskable flag, plus the alpha split texture of the sprite in use, with the override sprite
 * taking precedence over the base sprite.
 */
using UnityEngine.UI;

namespace BravoNor.Common
{
	public sealed class ImageMaterialCacheHashCreator : IMaterialCacheHashCreator<Image>
	{
		public int Generate(Image image)
		{
			// A null image always maps to the key 0.
			if (image == null)
			{
				return 0;
			}

			if (image.overrideSprite != null)
			{
				return GenerateOverrideSpriteHash(image);
			}

			return image.sprite != null ? GenerateSpriteHash(image) : GenerateDefaultHash(image);
		}

		private int GenerateOverrideSpriteHash(Image image)
		{
			return new
			{
				Texture = image.mainTexture,
				AlphaSplitTexture = image.overrideSprite.associatedAlphaSplitTexture,
				image.color,
				image.maskable
			}.GetHashCode();
		}

		private int GenerateDefaultHash(Image image)
		{
			// With no sprite there is no alpha split texture, so only texture, color and maskable
			// feed the hash.
			return new
			{
				Texture = image.mainTexture,
				image.color,
				image.maskable
			}.GetHashCode();
		}

		private int GenerateSpriteHash(Image image)
		{
			return new
			{
				Texture = image.mainTexture,
				AlphaSplitTexture = image.sprite.associatedAlphaSplitTexture,
				image.color,
				image.maskable
			}.GetHashCode();
		}
	}
}
