using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Common
{
	/// <summary>
	/// Gives each Image a shared material keyed by its texture, alpha-split texture, colour and
	/// maskable flag, then sets the alpha texture on it.
	/// </summary>
	public class ImageAlphaSplitTextureSetter : MonoBehaviour, IMaterialModifier 
	{
		/// <summary>
		/// Static, so Images with equal hashes across the scene share one material instance.
		/// </summary>
		private static readonly MaterialCache Cache = new MaterialCache();

		private int AlphaSplitEnabledHash;
		private int AlphaTexHash;
		private readonly ImageMaterialCacheHashCreator HashCreator = new ImageMaterialCacheHashCreator();

		private Image Image;
		private Sprite LastUsedSprite;
		private bool DoOnce;
		private int HashCode;

		private Sprite CurrentSprite
		{
			get
			{
				return Image.overrideSprite ?? Image.sprite;
			}
		}

		private void Awake()
		{
			AlphaSplitEnabledHash = Shader.PropertyToID("_AlphaSplitEnabled");
			AlphaTexHash = Shader.PropertyToID("_AlphaTex");

			Image = GetComponent<Image> ();

			HashCode = HashCreator.Generate(Image);
			// Each GetMaterial call takes a reference that OnDestroy or a later hash change must
			// give back.
			Image.material = Cache.GetMaterial(HashCode, Image.material);

			Image.RegisterDirtyMaterialCallback (OnMaterialChangedCallback);
		}

		private void OnMaterialChangedCallback()
		{
			var currentHashCode = HashCreator.Generate(Image);
			if (currentHashCode == HashCode)
			{
				return;
			}

			var oldHashCode = HashCode;

			HashCode = currentHashCode;

			// The new reference is taken before the old one is released, so a shared entry is not
			// destroyed and recreated in between.
			Image.material = Cache.GetMaterial(HashCode, Image.material);

			Cache.RemoveReference(oldHashCode);
			// Forces the next GetModifiedMaterial to set the alpha texture on the newly obtained
			// material.
			DoOnce = true;
		}

		private void OnDestroy()
		{
			Image.UnregisterDirtyMaterialCallback (OnMaterialChangedCallback);
			Cache.RemoveReference(HashCode);
		}

		private void OnEnable()
		{
			// Make sure that our material modifier will execute for the first time in case it was
			// never done before
			DoOnce = true;
		}

		private void SetAlphaTexture(Material baseMaterial)
		{
			Texture2D texture = TryFindAlphaSplitTexture();
			bool alphaTextureWasNotFound = texture == null;
			baseMaterial.SetFloat(AlphaSplitEnabledHash, alphaTextureWasNotFound ? 0 : 1);
			// Without an alpha-split texture the shader gets a white texture and the split flag
			// set to 0.
			baseMaterial.SetTexture(AlphaTexHash, texture ?? Texture2D.whiteTexture);

			// If we haven't found an AlphaSplit texture for the material, we can assume that there is no sprite that
			// is associated with that material (Since we reuse materials and keep a cached version of the material
			// this will be called more than once when a material is not present). Therefore we need to keep 
			// DoOnce as true. So the next time that the GetModifiedMaterial gets called it will try to set the alpha
			// texture again.
			DoOnce = alphaTextureWasNotFound;
		}

		private Texture2D TryFindAlphaSplitTexture()
		{
			if (Image == null)
			{
				return null;
			}

			LastUsedSprite = CurrentSprite;
			// LastUsedSprite is recorded even when null, so later sprite-change checks compare
			// against it.
			return LastUsedSprite == null ? null : CurrentSprite.associatedAlphaSplitTexture;
		}

		public Material GetModifiedMaterial(Material baseMaterial)
		{
			if (!DoOnce)
			{
				// Ok so we need to change the alpha split texture because the underlying image has changed.
				var hasSpriteChanged = Image != null && CurrentSprite != LastUsedSprite;
				if (!hasSpriteChanged)
				{
					return baseMaterial;
				}
			}

			SetAlphaTexture(baseMaterial);
			return baseMaterial;
		}
	}
}
