/*
 * Connects the collection button to the screen: once registered, every tap signal from the
 * injected view is forwarded as a ShowCollectionScreenSignal dispatch.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.UI;

namespace BravoNor.CollectionScreen
{
	public class CollectionButtonViewMediator : Mediator
	{
		[Inject]
		public CollectionButtonView CollectionButtonView { private get; set; }

		[Inject]
		public ShowCollectionScreenSignal ShowCollectionScreenSignal { private get; set; }

		public CollectionButtonViewMediator()
		{
		}

		public override void OnRegister()
		{
			CollectionButtonView.TapSignal.AddListener(HandleTap);
		}

		private void HandleTap()
		{
			ShowCollectionScreenSignal.Dispatch();
		}
	}
}
