/*
 * View for the fatal error screen; Show activates its game object.
 */
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace BravoNor.SplashScreen
{
	public class FatalErrorView : View
	{
		public void Show()
		{
			gameObject.SetActive(true);
		}
	}
}
