/*
 * Init screen view with no behaviour of its own; its mediator destroys its game object.
 */
using BravoNor.Common;

using UnityEngine;
using UnityEngine.UI;

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;


namespace BravoNor.SplashScreen
{
	public class InitScreenView : View
	{
		public InitScreenView()
		{
		}
	}
}
