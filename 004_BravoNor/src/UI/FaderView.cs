/*
 * Holds a fullscreen fader's colors and timings. Show and Hide change nothing themselves; they
 * only dispatch request signals to listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace BravoNor.UI
{
	public class FaderView : View
	{
		public Image FaderImage;
		public Color ShowFaderColor;
		public Color HideFaderColor;
		public float ShowFaderTime;
		public float HideFaderTime;
		public bool StartShown = false;

		public Signal ShowRequestedSignal = new Signal();
		public Signal BecameFullyShownSignal = new Signal();

		public Signal HideRequestedSignal = new Signal();
		public Signal BecameFullyHiddenSignal = new Signal();

		public void Show()
		{
			ShowRequestedSignal.Dispatch();
		}

		public void Hide()
		{
			HideRequestedSignal.Dispatch();
		}

		public void SetColorAlpha(float alpha)
		{
			// Mathf.SmoothStep clamps alpha to the range 0 to 1 and eases it before the blend from
			// hide color to show color. For example, 0.25 lands about 0.156 of the way.
			float quad = Mathf.SmoothStep(0.0f, 1.0f, alpha);
			FaderImage.color = Color.Lerp(HideFaderColor, ShowFaderColor, quad);
		}
	}
}
