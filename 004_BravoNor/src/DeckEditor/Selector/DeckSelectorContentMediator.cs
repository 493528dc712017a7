/*
 * Connects the deck selector screen to its signals, its view and the selection item controller.
 * OnRegister subscribes and then builds the list. OnRemove unsubscribes the same handlers, reports
 * the unlocked heroes captured at registration as seen, unregisters the controller and releases
 * the material cache. Deleting is two-step: a widget's delete request is held in
 * PendingDeletionItem while a confirm screen shows, and the later yes-or-no answer either deletes
 * it or drops it. Picking a deck closes the screen after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.HeroSelect;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.DeckEditor.Selector
{
	public class DeckSelectorContentMediator : Mediator
	{
		[Inject] public DeckSelectorContentView View {private get; set;}
		[Inject] public DeckSelectedSignal DeckSelectedSignal {private get; set;}
		[Inject] public ScreenLoader ScreenLoader {private get; set;}
		[Inject] public UnlockedHeroesSelector UnlockedHeroesSelector {private get; set;}
		[Inject] public CustomDeckDeletedSignal CustomDeckDeletedSignal {private get; set;}
		[Inject] public DeckSelectorDeckListPopulator DeckListPopulator {private get; set;}
		[Inject] public MarkedUnlockedHeroesSeenSignal MarkedUnlockedHeroesSeenSignal {private get; set;}
		[Inject] public DeckSelectorDeleteDeckSignal DeckSelectorDeleteDeckSignal {private get; set;}
		[Inject] public DeckSelectorWidgetDeletionSignal DeckSelectorWidgetDeletionSignal {private get; set;}
		[Inject] public ShowDeleteTeamConfirmSignal ShowDeleteTeamConfirmSignal {private get; set;}
		[Inject] public DeckSelectorWidgetSelectedSignal DeckSelectorWidgetSelectedSignal {private get; set;}
		[Inject] public DeckSelectorSelectionItemController ViewController {private get; set;}
		[Inject] public MaterialCache MaterialCache {private get; set;}
		[Inject] public RefreshDeckSelectionSignal RefreshDeckSelectionSignal {private get; set;}

		private IList<string> UnlockedHeroes;
		private DeckSelectionItem PendingDeletionItem;

		public override void OnRegister()
		{
			CustomDeckDeletedSignal.AddListener(OnDeckDeleted);
			DeckSelectedSignal.AddListener(OnDeckSelectedCallback);
			DeckSelectorWidgetDeletionSignal.AddListener(OnDeckDeletedCallback);
			DeckSelectorWidgetSelectedSignal.AddListener(ViewController.DeckIsSelected);

			// The delete button is optional on the view; the close button is required.
			if (View.DeleteButton != null)
			{
				View.DeleteButton.TapSignal.AddListener(View.SetDeleteState);
			}
			View.CloseButton.TapSignal.AddListener(CloseScreen);
			
			SetupDeckViews();
		}
		
		public override void OnRemove()
		{
			CustomDeckDeletedSignal.RemoveListener(OnDeckDeleted);
			DeckSelectedSignal.RemoveListener(OnDeckSelectedCallback);
			DeckSelectorWidgetDeletionSignal.RemoveListener(OnDeckDeletedCallback);
			DeckSelectorWidgetSelectedSignal.RemoveListener(ViewController.DeckIsSelected);
			
			if (View.DeleteButton != null)
			{
				View.DeleteButton.TapSignal.RemoveListener(View.SetDeleteState);
			}
			View.CloseButton.TapSignal.RemoveListener(CloseScreen);

			MarkedUnlockedHeroesSeenSignal.Dispatch(UnlockedHeroes);
			ViewController.Unregister();
			MaterialCache.Release();
		}

		private void SetupDeckViews()
		{
			// Order matters: the populator needs the view for its faction and widget creator, and
			// View.Init must set up the controller's containers before widgets are added.
			DeckListPopulator.SetView(View);
			UnlockedHeroes = UnlockedHeroesSelector.GetUnlockedHeroes(View.FactionType);
			
			View.Init(ViewController, MaterialCache);
			DeckListPopulator.PopulateDeckWidgets();
		}

		private void OnDeckDeletedCallback(DeckSelectionItem deckWidgetItem)
		{
			// Only one deletion can be pending; a second request before the answer replaces the
			// first.
			PendingDeletionItem = deckWidgetItem;
			ShowDeleteTeamConfirmSignal.Dispatch();
		}

		private void OnDeckSelectedCallback(string deckSelectedItemId)
		{
			StartCoroutine(WaitToClose());
		}
		
		private IEnumerator WaitToClose()
		{
			// Waits View.WaitToCloseAfterSelection seconds, 0.5 by default, before closing.
			yield return new WaitForSeconds(View.WaitToCloseAfterSelection);
			CloseScreen();
		}

		private void OnDeckDeleted(bool confirmedDelete)
		{
			// The confirm screen is popped whatever the answer; a refusal, or no pending item,
			// just clears the field.
			RemoveConfirmationDialog();
			if (!confirmedDelete || PendingDeletionItem == null)
			{
				PendingDeletionItem = null;
				return;
			}
			
			// The deck id and widget view are read from the pending item before it is cleared at
			// the end.
			DeckSelectorDeleteDeckSignal.Dispatch(PendingDeletionItem.DeckId);

			ViewController.RemoveItem(PendingDeletionItem);
			ViewController.UpdateSelectedDeckAfterDelete(PendingDeletionItem.DeckWidgetView);
			
			PendingDeletionItem = null;
		}
		
		private void CloseScreen()
		{
			ScreenLoader.PopScreenByName("DeckSelectorScreen");
			RefreshDeckSelectionSignal.Dispatch();
		}

		private void RemoveConfirmationDialog()
		{
			ScreenLoader.PopScreenByName("DeleteConfirmScreen");
		}
	}
}
