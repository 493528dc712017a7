/*
 * Unity view that holds the deck editor's prefab, parent, config, HUD and confirmation objects.
 * Each button handler dispatches a matching Signal for whoever listens. The show and text methods
 * do nothing when their referenced object is unassigned.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	public class DeckEditorInstantiatingView : View
	{
		public CardScreenView DeckEditorPrefab;
		public RectTransform DeckEditorParent;
		public CardScreenConfig CardScreenConfig;

		public GameObject RootHudButtonsGameObject;
		public GameObject RootConfirmationScreenGameObject;

		public TextMeshProUGUI ConfirmationScreenCardCounter;

		public string DefaultAutoDeckbuilderTheme;

		/// <summary>
		/// The controller is handed this signal to dispatch after its extra loads. The loadable
		/// screen waits on it once before reporting ready.
		/// </summary>
		public Signal OnDeckEditorLoadedSignal = new Signal();

		/// <summary>
		/// Dispatched by the loadable screen when its transition completes; the controller listens
		/// once.
		/// </summary>
		public Signal OnTransitionFinishedSignal = new Signal();
		/// <summary>
		/// Dispatched each time the screen becomes interactive.
		/// </summary>
		public Signal OnScreenInteractiveSignal = new Signal();

		public Signal OnBackButtonPressed = new Signal();
		public Signal OnStoreButtonPressed = new Signal();
		public Signal OnSaveAndLeaveButtonPressed = new Signal();
		public Signal OnStayButtonPressed = new Signal();
		public Signal OnAutobuildButtonPressed = new Signal();

		public void HandleBackButtonPressed()
		{
			OnBackButtonPressed.Dispatch();
		}

		public void HandleStoreButtonPressed()
		{
			OnStoreButtonPressed.Dispatch();
		}

		public void HandleSaveAndLeaveButtonPressed()
		{
			OnSaveAndLeaveButtonPressed.Dispatch();
		}

		public void HandleStayButtonPressed()
		{
			OnStayButtonPressed.Dispatch();
		}

		public void HandleAutobuildButtonPressed()
		{
			OnAutobuildButtonPressed.Dispatch();
		}

		public void ShowConfirmationScreen(bool setShown)
		{
			if (RootConfirmationScreenGameObject != null)
			{
				RootConfirmationScreenGameObject.SetActive(setShown);	
			}
		}
		
		public void ShowHudButtons(bool setShown)
		{
			if (RootHudButtonsGameObject != null)
			{
				RootHudButtonsGameObject.SetActive(setShown);	
			}
		}

		public void SetConfirmationScreenCardCountText(string text, int count, int max)
		{
			if(ConfirmationScreenCardCounter != null)
			{
				// TextMeshPro's SetText treats text as a format string whose numeric placeholders
				// take count and max.
				ConfirmationScreenCardCounter.SetText(text, count, max);
			}
		}
	}
}
