/*
 * View that shows or hides the spinner by toggling the active state of its RootView object.
 */
using strange.extensions.mediation.impl;
using BravoNor.NetworkRequest;
using UnityEngine;

namespace BravoNor.Common
{
	public class NetworkRequestSpinnerView : View
	{
		public GameObject RootView;

		public void Show()
		{
			RootView.SetActive( true );
		}

		public void Hide()
		{
			RootView.SetActive( false );
		}
	}
}
