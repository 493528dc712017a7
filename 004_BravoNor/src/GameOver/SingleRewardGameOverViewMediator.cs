/*
 * Drives the single-card reward screen. On registration it loads a mini inspection panel
 * asynchronously, attaches it under the view's reward point and triggers the ReadyToStart
 * animation. Tapping the card before continuing opens the card inspection overlay. Tapping
 * continue plays the Continue animation, hides the panel and adds the card to the local inventory.
 * The completion signal can come from either the animation event or entering the Done state.
 */
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

using BravoNor.Common;
using BravoNor.UI;
using BravoNor.Inventory;
using BravoNor.CardInspection;

namespace BravoNor.GameOver
{
	public class SingleRewardGameOverViewMediator : Mediator
	{	
		const string MINIINSPECTIONPANEL_PREFAB = "Prefabs/UI/MiniInspectionPanel";

		[Inject]
		public SingleRewardGameOverView View { private get; set; }
		[Inject]
		public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
		[Inject]
		public CardRewardingCompleteSignal CardRewardingCompleteSignal { private get; set; }
		[Inject]
		public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }
		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		/// <summary>
		/// Pending async load of the mini inspection panel, kept so it can be cancelled in
		/// OnRemove.
		/// </summary>
		ResourceLoadRequest AvatarLoadRequest;
		CardInspectionPanelView AttachedInspectionPanelView;
		/// <summary>
		/// Set when continue is tapped; afterwards card taps no longer open the inspection overlay.
		/// </summary>
		bool CollectingReward;
		bool RewardCompleteDispatched;

		public override void OnRegister ()
		{
			View.MainCanvas.worldCamera = Camera.main;
			// AddOnce means a second tap cannot add the card again or replay the Continue
			// animation.
			View.ContinueButtonTappedSignal.AddOnce (HandleContinueButtonTapped);
			View.ContinueAnimationDidFinishSignal.AddListener (HandleSelectedAnimationFinished);
			// Reaching the Done state also counts as finished; completion is reported only once
			// even when the animation event fires as well.
			View.Animator
				.GetComponent<StateMachineBehaviourListener> ()
				.RegisterEnterAction (AnimatorStates.DoneState.Id, HandleSelectedAnimationFinished);

			StartAvatarLoadRequest ();
		}

		public override void OnRemove ()
		{
			View.ContinueAnimationDidFinishSignal.RemoveListener (HandleSelectedAnimationFinished);
			View.Animator
				.GetComponent<StateMachineBehaviourListener> ()
				.UnRegisterEnterAction (AnimatorStates.DoneState.Id, HandleSelectedAnimationFinished);
			CancelActiveLoadRequest ();
		}

		void CancelActiveLoadRequest ()
		{
			if (AvatarLoadRequest != null) {
				AvatarLoadRequest.Cancel ();
			}
		}

		void HandleContinueButtonTapped()
		{
			CollectingReward = true;
			View.PlayAnimation ("Continue");

			// The panel may still be loading when continue is tapped, so it is only hidden if it
			// has already been created.
			if (AttachedInspectionPanelView != null) {
				AttachedInspectionPanelView.PlayFrameHideAnimation ();
				AttachedInspectionPanelView.NewMarkerPrefab.SetActive (false);
			}

			// The dictionary is keyed by the rewarded card id with a value of 1.
			AddCardsToLocalPlayerInventorySignal.Dispatch (new Dictionary<int, int>
				{ 
					{ View.RewardCardId, 1 }
				});
		}

		/// <summary>
		/// Adapter so the animator state listener can call the parameterless handler.
		/// </summary>
		void HandleSelectedAnimationFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			HandleSelectedAnimationFinished ();
		}

		void HandleSelectedAnimationFinished()
		{
			if (RewardCompleteDispatched) {
				return;
			}
			RewardCompleteDispatched = true;
			CardRewardingCompleteSignal.Dispatch ();
		}

		void HandleRewardTapped()
		{
			if (!CollectingReward) {
				ShowCardInspectionOverlaySignal.Dispatch (new CardInspectionOverlayConfig { 
					CardsToBeViewed = new List<int> { View.RewardCardId },
					Wrapping = false
				});
			}
		}

		void StartAvatarLoadRequest() 
		{
			AvatarLoadRequest = 
				ResourceInstantiator.InstantiatePrefabAsync<CardInspectionPanelView> (MINIINSPECTIONPANEL_PREFAB, HandleMiniInspectionViewCreated);
		}

		void HandleMiniInspectionViewCreated(CardInspectionPanelView view)
		{
			AttachedInspectionPanelView = view;
			view.SetInspectedCard (View.RewardCardId);
			view.SetFocusedPanel (true);
			view.PlayFrameRevealAnimation ();
			// Card taps reach HandleRewardTapped, which ignores them once CollectingReward is set.
			view.TappedSignal.AddListener (HandleRewardTapped);

			// Passing false keeps the panel's local transform values under the attach point.
			// Copying the attach point's layer to the whole hierarchy puts the panel on the same
			// layer.
			view.transform.SetParent (View.RewardAttachPoint.transform, false);
			UIUtilities.SetLayerRecursively (view.gameObject, View.RewardAttachPoint.layer);
			// Triggered only after the panel is attached, so the view's start animation follows
			// the card's arrival.
			View.PlayAnimation ("ReadyToStart");
		}
	}
}
