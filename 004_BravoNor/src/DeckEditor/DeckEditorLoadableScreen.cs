/*
 * Loadable screen that waits for the deck editor's own loaded signal before reporting ready. It
 * passes its config to the instantiated view and forwards transition and interactive events to
 * that view's signals.
 */
using BravoNor.Common;
using BravoNor.Decks;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class DeckEditorLoadableScreen : PrefabListLoadableScreen
	{
		private DeckEditorInstantiatingView InstantiatedScreen;

		public CardScreenConfig CardScreenConfig;

		public DeckEditorLoadableScreen() : base()
		{
			WaitsForView = true;
		}

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			InstantiatedScreen = instantiatedObject.GetComponent<DeckEditorInstantiatingView>();
			InstantiatedScreen.CardScreenConfig = CardScreenConfig;
			
			// Readiness is sent once, when the controller finishes its extra loads, not at
			// instantiation.
			InstantiatedScreen.OnDeckEditorLoadedSignal.AddOnce(SendScreenReadyNotification);
		}

		public override void OnScreenTransitionComplete()
		{
			InstantiatedScreen.OnTransitionFinishedSignal.Dispatch();
		}

		public override void OnScreenInteractive()
		{
			base.OnScreenInteractive();
			InstantiatedScreen.OnScreenInteractiveSignal.Dispatch();
		}
	}
}
