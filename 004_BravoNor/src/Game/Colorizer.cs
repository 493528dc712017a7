/*
 * Applies a tint color and a saturation value to every sprite renderer under this object through
 * the _Colorize and _Saturation shader properties.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BravoNor.Game
{
    public class Colorizer : MonoBehaviour
    {
        private List<SpriteRenderer> Sprites;
        private int ColorizeId;
        private int SaturationId;

        public void Awake()
        {
            // The renderer list is captured once in Awake, so sprites added as children later are
            // not affected. Property ids are cached here to avoid looking up names on each call.
            Sprites = GetComponentsInChildren<SpriteRenderer>().ToList();
            ColorizeId = Shader.PropertyToID("_Colorize");
            SaturationId = Shader.PropertyToID("_Saturation");
        }

        public void SetColorizeValue(Color color)
        {
            foreach (var sprite in Sprites)
            {
                // Reading material gives each renderer its own material instance, so the change
                // does not reach other objects that share the material asset.
                sprite.material.SetColor(ColorizeId, color);
            }
        }

        public void SetSaturation(float saturation)
        {
            foreach(var sprite in Sprites)
            {
                sprite.material.SetFloat(SaturationId, saturation);
            }
        }
    }
}
