/*
 * Shows the store tutorial and drives it from store events. The view moves a scrim to the tutorial
 * offer's slot and plays enter and exit animations. Its mediator waits for loaded offers; if the
 * tutorial applies, it positions the scrim, starts the message runner, locks scrolling and reports
 * the tutorial as seen. When the messages finish the view animates in, and a purchase attempt
 * restores the HUD and scrolling and animates it out.
 */
using System.Collections.Generic;
using strange.extensions.command.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Engine;
using BravoNor.Common;
using BravoNor.Purchasing;
using BravoNor.UI;

namespace BravoNor.Store
{
    [RequireComponent(typeof(MessageList))]
    [RequireComponent(typeof(Animator))]
    public class StoreTutorialView : View
    {
        public const string PREFAB_PATH = "Prefabs/FTUE/StoreTutorial";

        public GameObject Scrim;
        
        private MessageList MessageList;
        private Animator Animator;

        /// <summary>
        /// Components are cached before base.Awake runs; RequireComponent keeps both on this
        /// object.
        /// </summary>
        protected override void Awake() {
            MessageList = GetComponent<MessageList>();
            Animator = GetComponent<Animator>();
            base.Awake();
        }

        public MessageList GetMessageList() {
            return MessageList;
        }

        public void SetScrimToPositionInStore (int index) {
            // Index 0 or below leaves the scrim where it is; otherwise it moves down 200 units per
            // slot, so index 2 shifts it by 400. Each call shifts from the current position, so
            // repeated calls add up.
            if (index <= 0) return;
            RectTransform scrimRect = Scrim.GetComponent<RectTransform>();
            Vector2 scrimPosition = scrimRect.anchoredPosition;
            scrimPosition.y -= index * 200f;
            scrimRect.anchoredPosition = scrimPosition;
        }

        public void Show() {
            Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
        }

        public void Hide() {
            Animator.SetTrigger(AnimatorParameters.ExitTrigger.Id);
        }
    }

    public class StoreTutorialViewMediator : Mediator
    {
        [Inject]
        public StoreTutorialView View { private get; set; }
        [Inject]
        public CrazyDaveMessageRunner MessageRunner { private get; set; }
        [Inject]
        public StoreTutorialModel StoreTutorialModel { private get; set; }
        [Inject]
        public HandlePurchaseOrPopGemStoreSignal PurchaseAttemptedSignal { private get; set; }
        [Inject]
        public OnOffersLoadedSignal OnOffersLoadedSignal { private get; set; }
        [Inject]
        public ChangeStoreScrollabilitySignal ChangeStoreScrollabilitySignal { private get; set; }
        [Inject]
        public StoreTutorialSeenSignal StoreTutorialSeenSignal { private get; set; }
        [Inject]
        public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

        public override void OnRegister() {
            OnOffersLoadedSignal.AddListener(HandleOffersLoaded);
            MessageRunner.CompleteSignal.AddListener(HandleMessagesComplete);
            PurchaseAttemptedSignal.AddListener(HandlePurchaseAttempted);
        }

        public override void OnRemove() {
            RemoveListeners();
        }

        private void RemoveListeners() {
            OnOffersLoadedSignal.RemoveListener(HandleOffersLoaded);
            MessageRunner.CompleteSignal.RemoveListener(HandleMessagesComplete);
            PurchaseAttemptedSignal.RemoveListener(HandlePurchaseAttempted);
        }

        private void HandleOffersLoaded(StoreOffers offers) {
            // When no tutorial is due, the HUD override is dropped and every listener is removed,
            // so this mediator reacts to nothing further.
            if(!StoreTutorialModel.ShouldShowStoreTutorial()) {
                RemoveOverrideTopHudConfigSignal.Dispatch();         
                RemoveListeners();
                return;
            }
            StoreOffer tutorialOffer = StoreTutorialModel.GetTutorialOffer();
            IList<StoreOffer> packs = offers.GetOffersByPlacement("packs");
            // IndexOf gives -1 when the tutorial offer is not in the packs list; clamping to 0
            // leaves the scrim unmoved.
            int tutorialOfferIndex = System.Math.Max(packs.IndexOf(tutorialOffer), 0);
            View.SetScrimToPositionInStore(tutorialOfferIndex);            
            OnOffersLoadedSignal.RemoveListener(HandleOffersLoaded);
            MessageRunner.Start(View.GetMessageList());
            ChangeStoreScrollabilitySignal.Dispatch(false);
            StoreTutorialSeenSignal.Dispatch();
        }

        private void HandlePurchaseAttempted(string arg1, System.Action arg2)
        {
            // Ends the tutorial on any purchase attempt; removing the listeners first means no
            // later message completion can show the view again.
            RemoveOverrideTopHudConfigSignal.Dispatch();
            RemoveListeners();
            ChangeStoreScrollabilitySignal.Dispatch(true);
            View.Hide();
        }

        private void HandleMessagesComplete()
        {
            MessageRunner.CompleteSignal.RemoveListener(HandleMessagesComplete);
            View.Show();
        }
    }
}
