// Stand-in for the UnityEngine.UI graphics (Graphic, MaskableGraphic, Image, RawImage, Text, Mask) and the material
// interfaces: plain holders of their values; nothing is drawn headless.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMaterialModifier
    {
        Material GetModifiedMaterial(Material baseMaterial);
    }

    public abstract class Graphic : UIBehaviour
    {
        private static Material defaultMaterial;
        private readonly List<UnityAction> dirtyMaterialCallbacks = new List<UnityAction>();

        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private Material m_Material;
        [SerializeField]
        private bool m_RaycastTarget = true;

        public static Material defaultGraphicMaterial
        {
            // The material is built with no shader. Unity's default UI material uses its built-in
            // UI shader.
            get { return defaultMaterial ?? (defaultMaterial = new Material((Shader)null) { name = "Default UI Material" }); }
        }

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public virtual Texture mainTexture
        {
            get { return m_Material != null ? m_Material.mainTexture : null; }
        }

        public virtual Material material
        {
            get { return m_Material ?? defaultGraphicMaterial; }
            set
            {
                if (m_Material == value)
                {
                    return;
                }
                m_Material = value;
                foreach (UnityAction callback in dirtyMaterialCallbacks.ToArray())
                {
                    callback();
                }
            }
        }

        public void RegisterDirtyMaterialCallback(UnityAction action)
        {
            dirtyMaterialCallbacks.Add(action);
        }

        public void UnregisterDirtyMaterialCallback(UnityAction action)
        {
            dirtyMaterialCallbacks.Remove(action);
        }

        // Sizes the rectangle to the graphic's own pixel size.
        public virtual void SetNativeSize()
        {
            Texture texture = mainTexture;
            if (texture != null && rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField]
        private bool m_Maskable = true;

        public bool maskable
        {
            get { return m_Maskable; }
            set { m_Maskable = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        [SerializeField]
        private Sprite m_Sprite;
        [SerializeField]
        private Type m_Type;
        private Sprite m_OverrideSprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        // The sprite shown: the override when one is set, else sprite.
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; }
            set { m_OverrideSprite = value; }
        }

        public Type type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public override Texture mainTexture
        {
            get { return overrideSprite != null ? overrideSprite.texture : base.mainTexture; }
        }

        /// <summary>
        /// Uses the sprite's raw rect size for every image type. Unity divides by pixels per unit
        /// and only resizes Simple and Filled images.
        /// </summary>
        public override void SetNativeSize()
        {
            Sprite shown = overrideSprite;
            if (shown != null && rectTransform != null)
            {
                rectTransform.sizeDelta = new Vector2(shown.rect.width, shown.rect.height);
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set { m_Texture = value; }
        }

        public override Texture mainTexture
        {
            get { return m_Texture; }
        }
    }

    public class Text : MaskableGraphic
    {
        [SerializeField]
        private string m_Text = string.Empty;
        [SerializeField]
        private FontStyle m_FontStyle;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; }
        }
    }

    public class Mask : UIBehaviour
    {
    }
}
