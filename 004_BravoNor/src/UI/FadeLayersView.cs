/*
 * Puts a fade overlay behind each layer that LayersView creates and fades it in or out on request.
 * Fades is indexed in creation order, so the layer index passed to SetFadeState must match the
 * order in which layers were created. While a fade is on, its raycaster and box collider are
 * enabled and catch input. While it is off, both are disabled and the image alpha is zero or
 * tweening toward zero.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BravoNor.UI
{
    public class FadeLayersView : View
    {
        /// <summary>
        /// Added to the layer's plane distance so the fade canvas sits farther from the camera than
        /// its layer.
        /// </summary>
        private const int DISTANCE_BEHIND_LAYER = 25;

        private class FadeLayer
        {
            public bool FadeState;
            public Image Image;
            public BaseRaycaster Raycaster;
            public Canvas Canvas;
            public BoxCollider InputBlocker;
        }

        public GameObject FadePrefab;
        public LayersView LayersView;

        private readonly List<FadeLayer> Fades = new List<FadeLayer>();
        
        public float FadeTime = .3f;
        public float MaxAlpha = .5f;

        protected override void Awake()
        {
			// Publishes MaxAlpha as the shared default fade alpha.
			ScreenConfig.DefaultFadeAlpha = MaxAlpha;
            LayersView.OnNewLayerCreatedSignal.AddListener(AddFade);
        }

        private void AddFade(GameObject newLayer)
        {
            GameObject fadeObject = Instantiate(FadePrefab);
            fadeObject.SetActive(true);
            fadeObject.transform.SetParent(newLayer.transform, false);

            Canvas fadeCanvas = fadeObject.GetComponent<Canvas>();
            Image fadeImage = fadeObject.GetComponentInChildren<Image>();
            BaseRaycaster fadeRaycaster = fadeObject.GetComponent<BaseRaycaster>();
            var blockInputCollider = fadeObject.GetComponent<BoxCollider>();

            SetupFade(fadeCanvas, fadeRaycaster, fadeImage, blockInputCollider);
            Fades.Add(new FadeLayer{FadeState = false,Image = fadeImage,Raycaster = fadeRaycaster,Canvas = fadeCanvas, InputBlocker = blockInputCollider});
        }

        private void SetupFade(Canvas canvas, BaseRaycaster raycaster, Image image, BoxCollider b)
        {
            // Fades.Count is the index the new fade will take, so fade n uses layer n's plane
            // distance.
            canvas.planeDistance = LayersView.GetPlaneDistance(Fades.Count) + DISTANCE_BEHIND_LAYER;
            raycaster.enabled = false;

            // A new fade starts fully transparent and ignores input until it is faded in.
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            b.enabled = false;

        }

        public void SetFadeState(bool isFaded, int layer, float alpha, GameObject screenWithFade)
        {
            FadeLayer fadeLayer = Fades[layer];

            SetupFadeLayerToBackdrop(fadeLayer, screenWithFade);

            // Only a change of state starts a tween. A repeat call with the same state ignores
            // alpha, but the sorting layer is still refreshed.
            if (fadeLayer.FadeState != isFaded)
            {
                Fade(isFaded, layer, alpha);
                fadeLayer.Raycaster.enabled = isFaded;
                fadeLayer.InputBlocker.enabled = isFaded;
            }
        }

        private void SetupFadeLayerToBackdrop(FadeLayer fadeLayer, GameObject screenWithFade)
        {
            // The layer is reset to Default on every call, so a previous screen's sorting layer
            // does not carry over when no screen is given.
            fadeLayer.Canvas.sortingLayerName = "Default";
            if (screenWithFade != null)
            {
                SetFadeToLowestRenderLayer(fadeLayer, screenWithFade);
            }
        }

        private static void SetFadeToLowestRenderLayer(FadeLayer fadeLayer, GameObject screenWithFade)
        {
            List<int> layersUsed = GetLayersUsedSortedByRenderOrder(screenWithFade);

            if (layersUsed.Count > 0)
            {
                fadeLayer.Canvas.sortingLayerID = layersUsed[0];
            }
        }

        private static List<int> GetLayersUsedSortedByRenderOrder(GameObject screenWithFade)
        {
            SpriteRenderer[] screenSprites = screenWithFade.GetComponentsInChildren<SpriteRenderer>();
            Canvas[] screenCanvases = screenWithFade.GetComponentsInChildren<Canvas>();

            List<int> layersUsed = new List<int>(screenSprites.Length + screenCanvases.Length);
            for (int i = 0; i < screenSprites.Length; i++)
            {
                layersUsed.Add(screenSprites[i].sortingLayerID);
            }
            for (int i = 0; i < screenCanvases.Length; i++)
            {
                layersUsed.Add(screenCanvases[i].sortingLayerID);
            }
            
            List<SortingLayer> layersInOrder = new List<SortingLayer>(SortingLayer.layers);
            // Sorts by position in SortingLayer.layers, back to front, so index 0 is the lowest
            // layer used by any sprite or canvas of the screen. An id that is not found gets -1
            // and sorts first. Duplicates are kept, which does not change the first entry.
            layersUsed.Sort((int a, int b) =>
            {
                    return layersInOrder.FindIndex(layer => layer.id == a).CompareTo(
                           layersInOrder.FindIndex(layer => layer.id == b));
            });
            
            return layersUsed;
        }

        private void Fade(bool fadeIn, int layer, float alpha)
        {
            FadeLayer fadeLayer = Fades[layer];
            // State is set before the tween starts, so a later call sees the new state at once.
            fadeLayer.FadeState = fadeIn;

            Image fade = Fades[layer].Image;
            Color fadeColor = fade.color;

            // Fading in always starts at 0 and rises to alpha; fading out goes from the current
            // alpha down to 0. Both wait 0.1 s and then run for FadeTime, for example 0.3 s from 0
            // to 0.5.
            TweenFactory.GetInstance().Value(
                gameObject,
                (float v) => fade.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, v),
                fadeIn ? 0 : fadeColor.a,
                fadeIn ? alpha : 0, FadeTime).setDelay(0.1f);
        }
    }
}
