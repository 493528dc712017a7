/*
 * Stacks UI screens into numbered layer objects under this view: three are created at Start and
 * more on demand, each announced through OnNewLayerCreatedSignal. Adding a screen reparents it,
 * moves it to its layer's z depth, shifts each child canvas's plane distance to match, and sets
 * its CanvasGroup alpha to 1.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
	public class LayersView : View
	{
		public GameObject LayerObject;

		private const int STARTING_NUM_LAYERS = 3;
		private const int LAYER_Z_DISTANCE = 100;
		private const int CAMERA_POSITION = 500;

		public Signal<GameObject> OnNewLayerCreatedSignal = new Signal<GameObject>();

		private readonly List<GameObject> Layers = new List<GameObject>();

		protected override void Start()
		{
			for(int i = 0; i < STARTING_NUM_LAYERS; ++ i)
			{
				CreateLayer();
			}
		}

		private void CreateLayer()
		{
			GameObject newLayer = Instantiate(LayerObject);
			newLayer.name = "Layer" + Layers.Count;
			newLayer.transform.SetParent(transform, false);
			Layers.Add (newLayer);
			OnNewLayerCreatedSignal.Dispatch(newLayer);
		}

		public void AddScreenToLayer(GameObject screen, int layer)
		{
			// Layers are built until the index exists: asking for layer 5 with three layers
			// creates Layer3, Layer4 and Layer5.
			while(layer >= Layers.Count)
			{
				CreateLayer();
			}

			// A screen already under this layer is left untouched.
			if(screen.transform.IsChildOf(Layers[layer].transform))
			{
				return;
			}

			// Unlike new layers, the screen keeps its world position here; SetZDepth then
			// overwrites only its z.
			screen.transform.SetParent(Layers[layer].transform);

			SetupScreensLayerSorting(screen, layer);

			var screenCanvasGroup = screen.GetComponent<CanvasGroup>();
			if(screenCanvasGroup != null)
			{
				screenCanvasGroup.alpha = 1.0f;
			}
		}

		private static void SetupScreensLayerSorting(GameObject screen, int layer)
		{
			SetZDepth(screen, layer);
			SetupCanvasPlaneDistances(screen, layer);
		}

		private static void SetupCanvasPlaneDistances(GameObject screen, int layer)
		{
			Canvas[] allCanvases = screen.GetComponentsInChildren<Canvas>();
			for(int i = 0; i < allCanvases.Length; ++i)
			{
				// Modulo strips any earlier layer offset: 510 becomes 10, then on layer 1 adds 400
				// to give 410.
				allCanvases[i].planeDistance %= LAYER_Z_DISTANCE;
				allCanvases[i].planeDistance += GetPlaneDistance(layer);
			}
		}

		private static void SetZDepth(GameObject screen, int layerIndex)
		{
			Vector3 position = screen.transform.position;
			screen.transform.position = new Vector3(position.x, position.y, GetLayerZAxis(layerIndex));
		}

		public static int GetPlaneDistance(int layerIndex)
		{
			// Layer 0 gives 500, layer 2 gives 300, matching each layer's z of -100 per index.
			return GetLayerZAxis(layerIndex) + CAMERA_POSITION;
		}

		private static int GetLayerZAxis(int layerIndex)
		{
			return -1 * LAYER_Z_DISTANCE * layerIndex;
		}
	}
}
