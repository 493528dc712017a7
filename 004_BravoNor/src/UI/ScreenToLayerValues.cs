/*
 * Pairs a screen game object with a layer number.
 */
using UnityEngine;

namespace BravoNor.UI
{
	public struct ScreenToLayerValues
	{
		public GameObject Screen;
		public int Layer;
	}
}
