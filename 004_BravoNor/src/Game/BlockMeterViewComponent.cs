/*
 * Drives a fill-meter shader on a sprite's material. Awake caches the shader property IDs and the
 * renderers. It then writes the sprite's center within its texture, the inspector fill value and
 * the fill direction. Later calls change only fill and direction, and must come after Awake, since
 * they use the cached IDs and renderer.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class BlockMeterViewComponent : MonoBehaviour
    {
        /// <summary>
        /// Integer IDs from Shader.PropertyToID, reused by every material write below.
        /// </summary>
        private int FillPercentageId;
        private int FillDirectionId;
        private int SpriteBoundId;

        public BlockMeterFillDirection FillDirection = BlockMeterFillDirection.Regular;

        private Renderer Renderer;
        private SpriteRenderer Image;
        public float FillPercentage;
        public GameObject Glow;

        public Color ImageColor
        {
            get{return this.Image.color;}
            set{this.Image.color = value;}
        }

        public void Awake()
        {
            this.FillPercentageId = Shader.PropertyToID("_Percentage");
            this.FillDirectionId = Shader.PropertyToID("_Direction");
            this.SpriteBoundId = Shader.PropertyToID("_SpriteCenterInTexture");
            this.Renderer = this.GetComponent<Renderer>();
            this.Image = this.GetComponent<SpriteRenderer>();


            // Renderer.material gives this renderer its own material instance, so these values do
            // not reach other renderers that share the asset.
            Vector2 imageBound = GetSpriteCenterInTexture(this.Image.sprite);
            this.Renderer.material.SetVector(this.SpriteBoundId, imageBound);

            this.Renderer.material.SetFloat(this.FillPercentageId, FillPercentage);
            this.Renderer.material.SetInt(this.FillDirectionId, (int)this.FillDirection);
        }

        public void SetFillPercentage(float targetPercentage)
        {
            FillPercentage = targetPercentage;
            // Values below 1 are lowered by 0.01 before reaching the shader: 0.5 becomes 0.49, 0
            // becomes -0.01, while 1 and anything above stay unchanged. The field keeps the
            // unadjusted value.
            float truePercntage =  FillPercentage < 1 ? FillPercentage - .01f : FillPercentage;
            this.Renderer.material.SetFloat(this.FillPercentageId, truePercntage);
        }

        /// <summary>
        /// Only the material changes; the FillDirection field keeps its inspector value.
        /// </summary>
        public void SetFillDirection(BlockMeterFillDirection fillDirection)
        {
            this.Renderer.material.SetInt(this.FillDirectionId, (int)fillDirection);
        }

        public void SetGlowActive(bool isActive)
        {
            // Glow is optional, so a meter without one silently ignores this call.
            if(Glow == null)
            {
                return;
            }

            Glow.SetActive(isActive);
        }

        /// <summary>
        /// Converts the sprite's rectangle center into 0..1 texture coordinates. For example, a
        /// textureRect spanning x 100 to 200 in a 400-pixel-wide texture gives 150 / 400 = 0.375.
        /// </summary>
        private Vector2 GetSpriteCenterInTexture(Sprite sprite)
        {
            float x = (sprite.textureRect.xMin + sprite.textureRect.xMax) / 2;
            float y = (sprite.textureRect.yMin + sprite.textureRect.yMax) / 2;
            int width =sprite.texture.width;
            int height = sprite.texture.height;
            Vector2 textureBounds = new Vector2();
            textureBounds.x = (float)x / width;
            textureBounds.y = (float)y / height;

            return textureBounds;
        }
    }
}
