/*
 * Shows a choice between two card rewards. For each of the view's first two card ids it loads a
 * mini inspection panel asynchronously and attaches it under that option's attach point, and
 * claiming stays disabled until both panels have arrived. Tapping a panel opens the inspection
 * overlay on both cards. Pressing an option's choose button claims that card once: one copy goes
 * to the local inventory, both panels hide and the side's selection animation plays. When the
 * screen's animator enters its done state, the mediator records both offered cards and the chosen
 * one, then signals that card rewarding is complete; with fewer than two ids it signals completion
 * at once and sets nothing up.
 */
using System;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.UI;
using BravoNor.Common;
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
	public class CardRewardChoiceViewMediator : Mediator
	{
		private const string MINIINSPECTIONPANEL_PREFAB = "Prefabs/UI/MiniInspectionPanel";
		/// <summary>
		/// One pending load per option; a slot is set back to null when its panel arrives, so
		/// OnRemove cancels only loads still in flight.
		/// </summary>
		private List<ResourceLoadRequest> CardViewLoadRequests;
		private List<CardInspectionPanelView> AttachedInspectionPanelViews;
		private List<int> RewardCards;
		private IList<CardRewardOptionView> OptionViews;
		private bool CanClaim;
		/// <summary>
		/// Counts panels still loading; claiming is enabled when this reaches zero.
		/// </summary>
		private int CardRewardViewsToLoad;
		/// <summary>
		/// Index of the claimed option (0 left, 1 right), read once the screen animation finishes.
		/// </summary>
		private int CardClaimed;
		
		[Inject] public CardRewardChoiceView View { private get; set; }
		[Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
		[Inject] public CardRewardingCompleteSignal CardRewardingCompleteSignal { private get; set; }
		[Inject] public RecordCardRewardChoiceSelectionSignal RecordCardRewardChoiceSelectionSignal { private get; set; }
		[Inject] public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }
		[Inject] public ResourceInstantiator ResourceInstantiator { private get; set; }
		[Inject] public LocalDataProvider LocalDataProvider { private get; set; }

		public override void OnRegister()
		{
			View.MainCanvas.worldCamera = Camera.main;
			RewardCards = View.RewardOptionsCardIds;
			// With fewer than two cards there is no choice to make, so the lists below stay null
			// and OnRemove returns at its null check.
			if (RewardCards.Count < 2)
			{
				CardRewardingCompleteSignal.Dispatch();
				return;
			}
			// Index 0 is the left option and 1 the right one in every parallel list below.
			OptionViews = new List<CardRewardOptionView> { View.RewardLeft, View.RewardRight };
			CardViewLoadRequests = new List<ResourceLoadRequest> { null, null };
			AttachedInspectionPanelViews = new List<CardInspectionPanelView> { null, null };
			CanClaim = false;

			StartCardLoadRequests();
			SetupListeners();
		}

		public override void OnRemove()
		{
			RemoveListeners();
			// Null when OnRegister returned early, because no panels were ever requested.
			if (CardViewLoadRequests == null)
				return;
			foreach (var request in CardViewLoadRequests)
			{
				if (request != null)
				{
					request.Cancel();
				}
			}
		}

		private void SetupListeners()
		{
			// Each lambda captures a fixed index, so each button claims its own side.
			OptionViews[0].RewardChooseButtonClickedSignal.AddListener(() => HandleRewardChooseButtonClick(0));
			OptionViews[1].RewardChooseButtonClickedSignal.AddListener(() => HandleRewardChooseButtonClick(1));
			// The whole screen's done state ends the flow, not the per-option animations.
			View.GetComponent<StateMachineBehaviourListener>().RegisterEnterAction(AnimatorStates.DoneState.Id, HandleScreenAnimationFinished);
		}

		private void RemoveListeners()
		{
		}

		private void HandleRewardTapped(int index)
		{
			if (CanClaim)
			{
				var overlayConfig = new CardInspectionOverlayConfig();
				// The overlay always gets both cards in order, opening on the tapped one; with
				// wrapping off the user cannot cycle past either end.
				overlayConfig.CardsToBeViewed = new List<int>() {RewardCards[0], RewardCards[1]};
				overlayConfig.InitiallyViewedCardIndex = index;
				overlayConfig.Wrapping = false;
				ShowCardInspectionOverlaySignal.Dispatch( overlayConfig );
			}
		}

		private void HandleRewardChooseButtonClick(int index)
		{
			Claim(index);
		}
		private void Claim (int index)
		{
			// Cleared before anything else, so repeat clicks or a click on the other button are
			// ignored after the first claim.
			if (!CanClaim)
				return;
			CanClaim = false;
			// Maps card id to count, so exactly one copy of the chosen card is added.
			AddCardsToLocalPlayerInventorySignal.Dispatch(new Dictionary<int, int>() { { RewardCards[index], 1} });
			var inspectedUnitView = AttachedInspectionPanelViews[index];
			inspectedUnitView.PlayFrameHideAnimation();
			inspectedUnitView.NewMarkerPrefab.SetActive(false);
			// For example, index 1 gives otherIndex 0, so both panels get the hide animation.
			int otherIndex = index == 0 ? 1 : 0;
			var hiddenUnitView = AttachedInspectionPanelViews[otherIndex];
			hiddenUnitView.PlayFrameHideAnimation();
			hiddenUnitView.NewMarkerPrefab.SetActive(false);
			View.PlayAnimation(index == 0 ? "SelectedLeft" : "SelectedRight");
			CardClaimed = index;
		}
		
		private void HandleOptionAnimationFinished(int index)
		{
			AttachedInspectionPanelViews[index].SetFocusedPanel(false);
		}

		private void HandleScreenAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			foreach (var view in AttachedInspectionPanelViews)
			{
				view.SetFocusedPanel(false);
			}

			// Arguments are the left card, the right card and the chosen card; with ids 7 and 12
			// and the right side claimed this sends (7, 12, 12).
			RecordCardRewardChoiceSelectionSignal.Dispatch(RewardCards[0], RewardCards[1], RewardCards[CardClaimed]);
			CardRewardingCompleteSignal.Dispatch ();
		}
		
		private void StartCardLoadRequests()
		{
			// Set before either request starts, because each completion callback decrements it.
			CardRewardViewsToLoad = 2;
			CardViewLoadRequests[0] = ResourceInstantiator.InstantiatePrefabAsync<CardInspectionPanelView>(MINIINSPECTIONPANEL_PREFAB,
				(view) => HandleMiniInspectionViewCreated(view, 0));
			CardViewLoadRequests[1] = ResourceInstantiator.InstantiatePrefabAsync<CardInspectionPanelView>(MINIINSPECTIONPANEL_PREFAB,
				(view) => HandleMiniInspectionViewCreated(view, 1));
		}
		
		private void HandleMiniInspectionViewCreated(CardInspectionPanelView view, int index)
		{
			// The load has finished, so there is nothing left to cancel for this slot.
			CardViewLoadRequests[index] = null;
			AttachedInspectionPanelViews[index] = view;
			// The panel takes the attach point's layer so it is drawn along with that option;
			// passing false to SetParent keeps its local transform values instead of its world
			// position.
			UIUtilities.SetLayerRecursively(view.gameObject, OptionViews[index].RewardAttachPoint.layer);
			view.transform.SetParent(OptionViews[index].RewardAttachPoint.transform, false);
			view.SetInspectedCard(RewardCards[index]);
			view.SetFocusedPanel(true);
			view.PlayFrameRevealAnimation();
			// The captured index makes a tap open the overlay on this panel's card.
			view.TappedSignal.AddListener(() => HandleRewardTapped(index));
			CardRewardViewsToLoad--;
			// Whichever panel arrives second enables claiming, regardless of load order.
			if (CardRewardViewsToLoad == 0)
				CanClaim = true;
			if (view.NewMarkerPrefab != null)
			{
				LocalData localData = LocalDataProvider.GetLocalData();
				// The new marker shows only when the card id is not yet in the player's seen
				// cards.
				view.NewMarkerPrefab.SetActive(!localData.SeenCards.Contains(view.InspectedCardId));
			}
		}
	}
}
