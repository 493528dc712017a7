/*
 * Gives a canvas a camera and a sorting layer on Awake, filling each only when the scene left it
 * unset. A missing worldCamera becomes Camera.main, and a sorting layer still at 0 becomes the ID
 * mapped from Layer. GetLayerId exposes the same mapping to other code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BravoNor.UI
{
    [RequireComponent(typeof(Canvas))]
    public class CanvasCameraSetter : MonoBehaviour
    {
        const int CANVAS_UI_SCREEN_SORTING_LAYER_ID = -719915593; // -719915593 = UIScreen
        const int CANVAS_UI_SCREEN_HUD_SORTING_LAYER_ID = 1126881937; // 1126881937 = UIScreenHud
        const int CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID = 1915788571; // 1915788571 = UIModalPopup
        const int CANVAS_UI_TOP_HUD_SORTING_LAYER_ID = 432873043; // 432873043 = UITopHud
        const int CANVAS_UI_DEFAULT_SORTING_LAYER_ID = 0;

        const int MODAL_POPUP_LAYER_ID = 9;

        /// <summary>
        /// Unity serializes enum fields by value, so the explicit numbers keep Inspector choices
        /// stable if entries are reordered.
        /// </summary>
        public enum CanvasLayer
        {
            UIScreen = 0,
            UIScreenHud = 1,
            UIModalPopup = 2,
            UITopHud = 3,
            Default = 4,
            QuestPopup = 5,
        }
        public CanvasLayer Layer;

        public bool ForceSetLayerOnChildren = true;

        private readonly Dictionary<string, Camera> TaggedCameras = new Dictionary<string, Camera>();

        public void Awake()
        {
            Canvas canvas  = GetComponent<Canvas>();

            // Camera.main is null when no enabled camera carries the MainCamera tag, and then
            // worldCamera stays unset.
            Camera mainCamera = Camera.main;

            
            int layerID = GetLayerIdForCanvasLayer(Layer);
            
            if (canvas.worldCamera == null)
            {
                canvas.worldCamera = mainCamera;
            }

            // ID 0 is the default layer, so a canvas left on it counts as unset; choosing Layer
            // Default also maps to 0 and changes nothing.
            if (canvas.sortingLayerID == 0)
            {
                canvas.sortingLayerID = layerID;
            }
        }

        public int GetLayerId()
        {
            return GetLayerIdForCanvasLayer(Layer);
        }

        private int GetLayerIdForCanvasLayer(CanvasLayer layer)
        {
            switch (layer)
            {
                case CanvasLayer.UIScreen:
                    return CANVAS_UI_SCREEN_SORTING_LAYER_ID;
                case CanvasLayer.UIScreenHud:
                    return CANVAS_UI_SCREEN_HUD_SORTING_LAYER_ID;
                case CanvasLayer.UIModalPopup:
                    return CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID;
                case CanvasLayer.UITopHud:
                    return CANVAS_UI_TOP_HUD_SORTING_LAYER_ID;
                case CanvasLayer.Default:
                    return CANVAS_UI_DEFAULT_SORTING_LAYER_ID;
                case CanvasLayer.QuestPopup:
                    // QuestPopup shares the modal popup sorting layer, and any unlisted value
                    // falls back to the default layer.
                    return CANVAS_UI_MODAL_POPUP_SORTING_LAYER_ID;
                default:
                    return CANVAS_UI_DEFAULT_SORTING_LAYER_ID;
            }
        }
    }
}
