/*
 * Sets the EventSystem drag threshold from a physical distance: inches times screen DPI, e.g. 0.1
 * at 320 dpi gives 32 pixels, or the fallback when DPI reads 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.UI
{
	public class ResolutionIndependentDragThresholdSetter : MonoBehaviour 
	{
		public float DragThresholdInInches;
		public int FallbackDragThresholdInPixels;

		public void Awake()
		{
			float dpi = Screen.dpi;
			int dragThresholdInPixels;
			if(dpi > 0)
			{
				dragThresholdInPixels = (int)(DragThresholdInInches * dpi);	
			}
			else
			{
				dragThresholdInPixels = FallbackDragThresholdInPixels;
			}
			EventSystem.current.pixelDragThreshold = dragThresholdInPixels;
		}
	}
}
