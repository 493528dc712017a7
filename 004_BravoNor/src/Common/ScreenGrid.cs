/*
 * Holds the screen stack as a list of layers, each an ordered list of requests whose last entry is
 * the visible one. The top layer is the last in the list. Pushes either open a new layer or stack
 * onto the top one. Pops report whether the removed screen was visible and whether its layer
 * emptied, because an emptied layer is removed and every higher layer's index drops by one.
 */
using System.Collections.Generic;

namespace BravoNor.Common
{
	public class ScreenGrid
	{
		private readonly List<ScreenLayer> ScreenLayers = new List<ScreenLayer>();

		public int GetNumberOfActiveLayers()
		{
			return ScreenLayers.Count;
		}

		public void PushToNewLayer(ScreenRequest screenRequest)
		{
			ScreenLayer newScreenLayer = new ScreenLayer();
			newScreenLayer.ScreenRequests.Add(screenRequest);
			ScreenLayers.Add(newScreenLayer);
		}

		public ScreenPopResult PopTopScreen()
		{
			ScreenLayer topLayer = GetTopLayer();

			if (topLayer != null)
			{
				return RemoveScreenFromTopLayer(topLayer);
			}

			// With no layers, nothing is popped and no layer is reported as removed.
			return new ScreenPopResult {PoppedScreen = null, WasLayerRemoved = false};
		}

		private ScreenPopResult RemoveScreenFromTopLayer(ScreenLayer topLayer)
		{
			ScreenRequest ScreenToPop = GetVisibleScreenOnLayer(topLayer);
			topLayer.ScreenRequests.Remove(ScreenToPop);
			bool WasLayerRemoved = CleanUpLayer(topLayer);
			return new ScreenPopResult {PoppedScreen = ScreenToPop, WasLayerRemoved = WasLayerRemoved};
		}

		private ScreenLayer GetTopLayer()
		{
			if (ScreenLayers.Count == 0)
			{
				return null;
			}

			return ScreenLayers[ScreenLayers.Count - 1];
		}

		/// <summary>
		/// Empty layers are never kept, so each layer that remains has a visible screen.
		/// </summary>
		private bool CleanUpLayer(ScreenLayer screenLayer)
		{
			if (screenLayer.ScreenRequests.Count == 0)
			{
				ScreenLayers.Remove(screenLayer);
				return true;
			}

			return false;
		}

		public ScreenRequest GetTopScreen()
		{
			ScreenLayer topLayer = GetTopLayer();

			// A null top layer gives null, so an empty grid returns no top screen.
			return GetVisibleScreenOnLayer(topLayer);
		}

		public ScreenRequest GetVisibleScreenOnLayer(int layerIndex)
		{
			// Only the upper bound is checked, so callers must pass an index of 0 or more.
			if (ScreenLayers.Count <= layerIndex)
			{
				return null;
			}

			ScreenLayer layer = ScreenLayers[layerIndex];
			return GetVisibleScreenOnLayer(layer);
		}

		private ScreenRequest GetVisibleScreenOnLayer(ScreenLayer screenLayer)
		{
			if (screenLayer != null && screenLayer.ScreenRequests.Count > 0)
			{
				return screenLayer.ScreenRequests[screenLayer.ScreenRequests.Count - 1];
			}

			return null;
		}

		public void PushToTopLayer(ScreenRequest screenRequest)
		{
			ScreenLayer topLayer = GetTopLayer();

			if (topLayer != null)
			{
				topLayer.ScreenRequests.Add(screenRequest);
			}

			else
			{
				PushToNewLayer(screenRequest);
			}
		}

		public ScreenRequest FindScreen(string screenName)
		{
			for (int layerIndex = 0; layerIndex < ScreenLayers.Count; layerIndex++)
			{
				ScreenLayer layer = ScreenLayers[layerIndex];

				// Layers are searched from the bottom up, so the lowest match is returned.
				ScreenRequest foundRequest = layer.ScreenRequests.Find(s => (s.Name == screenName));

				if (foundRequest != null)
				{
					return foundRequest;
				}
			}

			return null;
		}

		public ScreenPopResult PopScreenByName(string screenName)
		{
			ScreenPopResult result = new ScreenPopResult();
			// Searched from the top down, so the highest layer holding the name is the one
			// changed.
			for (int index = ScreenLayers.Count - 1; index >= 0; index--)
			{
				ScreenLayer layer = ScreenLayers[index];
				ScreenRequest foundRequest = layer.ScreenRequests.Find(s => (s.Name == screenName));

				if (foundRequest != null)
				{
					result = RemoveScreenFromLayer(foundRequest, layer);
					result.PoppedScreen = foundRequest;
					result.LayerIndex = index;
					break;
				}
			}

			return result;
		}

		private ScreenPopResult RemoveScreenFromLayer(ScreenRequest screen, ScreenLayer screenLayer)
		{
			bool isScreenVisible = screen == GetVisibleScreenOnLayer(screenLayer);
			// Every entry on this layer with the same name is removed, not only the one found.
			screenLayer.ScreenRequests.RemoveAll(s => (s.Name == screen.Name));
			bool layerRemoved = CleanUpLayer(screenLayer);
			// Example: a layer holding [A, B] with A removed leaves [B]; A was not last, so
			// WasRemovedScreenHidden is true and the layer stays.
			return new ScreenPopResult() {WasRemovedScreenHidden = !isScreenVisible, WasLayerRemoved = layerRemoved};
		}

		private class ScreenLayer
		{
			public readonly List<ScreenRequest> ScreenRequests = new List<ScreenRequest>();
		}
	}
}
