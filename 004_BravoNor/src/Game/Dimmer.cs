/*
 * Darkens child images, sprites and TextMeshPro texts toward black by a factor from 0 to 1, where
 * 1 means their own colors. ScrapeRenderers records each child component and its current color in
 * index-aligned lists, skipping any whose DimmerOverride disables dimming. Each LateUpdate eases
 * the factor toward the target with SmoothDamp. It then rewrites every recorded color as a blend
 * of black and the saved color, keeping the component's live alpha. Nothing is dimmed until
 * ScrapeRenderers has filled the lists.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
    public class Dimmer : MonoBehaviour
    {
        /// <summary>
        /// Smoothing time passed to SmoothDamp, roughly how long the factor takes to reach the
        /// target.
        /// </summary>
        public float DimTime = .1f;

        /// <summary>
        /// Current dim factor applied each frame; it starts at 1, which leaves colors undimmed.
        /// </summary>
        private float Value = 1;
        private float Target = 1;
        /// <summary>
        /// SmoothDamp's velocity state, carried from frame to frame.
        /// </summary>
        private float Velocity = 0.0f;

        private readonly List<Image> Images = new List<Image>();
        private readonly List<SpriteRenderer> Sprites = new List<SpriteRenderer>();
        private readonly List<TextMeshPro> TextMeshPros = new List<TextMeshPro>();
        private readonly List<TextMeshProUGUI> TextMeshProUguis = new List<TextMeshProUGUI>();

        /// <summary>
        /// Each color list lines up by index with its component list and holds the color captured
        /// at scrape time.
        /// </summary>
        private readonly List<Color> ImageColors = new List<Color>();
        private readonly List<Color> SpriteColors = new List<Color>();
        private readonly List<Color> TextMeshProColors = new List<Color>();
        private readonly List<Color> TextMeshProUguiColors = new List<Color>();

        public void ClearRendererLists()
        {
            Images.Clear();
            Sprites.Clear();
            TextMeshPros.Clear();
            TextMeshProUguis.Clear();

            ImageColors.Clear();
            SpriteColors.Clear();
            TextMeshProColors.Clear();
            TextMeshProUguiColors.Clear();
        }

        public void ScrapeRenderers()
        {
            // Clearing first keeps component and color indices aligned when scraping again.
            ClearRendererLists();

            ScrapeType(Images, comp => ImageColors.Add(comp.color));
            ScrapeType(Sprites, comp => SpriteColors.Add(comp.color));
            ScrapeType(TextMeshPros, comp => TextMeshProColors.Add(comp.color));
            ScrapeType(TextMeshProUguis, comp => TextMeshProUguiColors.Add(comp.color));
        }

        private void ScrapeType<T>(ICollection<T> storageList, System.Action<T> colorSaver)
                where T : Component
        {
            // Passing true includes children on inactive GameObjects.
            var components = GetComponentsInChildren<T>(true);
            for (int i = 0, count = components.Length; i < count; i++)
            {
                var comp = components[i];

                var overrideComp = comp.gameObject.GetComponent<DimmerOverride>();
                // A component whose GameObject has DimmerOverride.DisableDimming set goes into
                // neither list, so its color is never touched.
                if (overrideComp != null && overrideComp.DisableDimming)
                {
                    continue;
                }

                storageList.Add(comp);
                colorSaver(comp);
            }
        }

        public void ClearDimmer()
        {
            // Restores the saved colors at once but leaves Value and Target alone, so the next
            // LateUpdate dims again.
            ApplyDim(1.0f);
        }

        public void RecalculateColorValues()
        {
            // Only the TextMeshPro saved colors are refreshed, and they are read from the live
            // components. Any dim showing at that moment therefore becomes part of the saved base.
            for (int i = 0, count = TextMeshPros.Count; i < count; i++)
            {
                var comp = TextMeshPros[i];
                var color = comp.color;

                TextMeshProColors[i] = color;
            }
        }

        public void ReapplyDimmer()
        {
            ApplyDim(Value);
        }

        public void SetTarget(float newTarget)
        {
            Target = newTarget;
        }

        private void LateUpdate()
        {
            // Example: with Value 1 and Target 0.5, Value moves toward 0.5 over about DimTime
            // seconds instead of jumping.
            Value = Mathf.SmoothDamp(Value, Target, ref Velocity, DimTime);
            ApplyDim(Value);
        }

        private void ApplyDim(float lerpValue)
        {
            ApplyDim(Images, ImageColors, lerpValue, (comp, color) =>
            {
                // Alpha is copied from the component's current color, so only RGB is dimmed and
                // alpha set on the component is kept.
                color.a = comp.color.a;
                comp.color = color;
            });
            ApplyDim(Sprites, SpriteColors, lerpValue, (comp, color) =>
            {
                color.a = comp.color.a;
                comp.color = color;
            });
            ApplyDim(TextMeshPros, TextMeshProColors, lerpValue, (comp, color) =>
            {
                color.a = comp.color.a;
                comp.color = color;
            });
            ApplyDim(TextMeshProUguis, TextMeshProUguiColors, lerpValue, (comp, color) =>
            {
                color.a = comp.color.a;
                comp.color = color;
            });
        }

        private void ApplyDim<T>(IList<T> components, IList<Color> colors, float lerpValue, System.Action<T, Color> colorApplicator)
        {
            for (int i = 0, count = components.Count; i < count; i++)
            {
                var comp = components[i];
                var normalColor = colors[i];
                // Color.Lerp clamps lerpValue to 0 to 1. Example: saved color (1, 0.5, 0.2) at 0.5
                // gives (0.5, 0.25, 0.1); 0 gives black and 1 gives the saved color.
                var blendedColor = Color.Lerp(Color.black, normalColor, lerpValue);

                colorApplicator(comp, blendedColor);
            }
        }
    }
}
