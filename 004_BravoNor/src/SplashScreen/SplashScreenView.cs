/*
 * View that activates its play button on request and passes presses on through
 * ButtonPressedSignal, for the mediator to handle.
 */
using BravoNor.Common;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace BravoNor.SplashScreen
{	
	public class SplashScreenView : View
	{
		public GameObject PlayButton;

		public Signal ButtonPressedSignal = new Signal();

		public void ShowPlayButton()
		{
			PlayButton.SetActive(true);
		}

		public void HandleButtonPressed()
		{
			ButtonPressedSignal.Dispatch();
		}
	}
}
