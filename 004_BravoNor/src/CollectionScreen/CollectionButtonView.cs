/*
 * Button view that dispatches TapSignal on each HandleTap unless interaction has been disabled
 * through SetInteractionDisabled, in which case taps are dropped.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Utilities;
using BravoNor.Common;

namespace BravoNor.CollectionScreen
{
	public class CollectionButtonView : View
	{
		[HideInInspector]
		public Signal TapSignal = new Signal();

		private bool InteractionDisabled = false;

		public CollectionButtonView()
		{
		}

		public void SetInteractionDisabled(bool disable)
		{
			InteractionDisabled = disable;
		}

		public void HandleTap()
		{
			if(InteractionDisabled)
			{
				return;
			}
			TapSignal.Dispatch();
		}
	}
}
