/*
 * Decides on register whether the landing-screen store tutorial should run, then plays its
 * messages and opens the store's packs tab when they finish.
 */
using BravoNor.Common;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Store
{
    public class LandingScreenStoreTutorialViewMediator : Mediator
    {
        [Inject]
        public LandingScreenStoreTutorialView View { private get; set; }

        [Inject]
        public CrazyDaveMessageRunner MessageRunner { private get; set; }

        [Inject]
        public StoreTutorialModel StoreTutorialModel { private get; set; }

        [Inject]
        public ShowStoreSignal ShowStoreSignal { private get; set; }

        [Inject]
        public LandingScreenStoreTutorialSeenSignal LandingScreenStoreTutorialSeenSignal { private get; set; }

        [Inject]
        public RemoveOverrideTopHudConfigSignal RemoveOverrideTopHudConfigSignal { private get; set; }

        public override void OnRegister()
        {
            MessageRunner.CompleteSignal.AddListener(HandleMessagesComplete);
            // The listener is added before the check, so every exit path below must remove it.
            HandleScreenLoadFinished();
        }

        public override void OnRemove()
        {
            RemoveListeners();
        }

        private void RemoveListeners()
        {
            MessageRunner.CompleteSignal.RemoveListener(HandleMessagesComplete);
        }

        private void HandleScreenLoadFinished()
        {
            if (!StoreTutorialModel.ShouldShowLandingScreenStoreTutorial())
            {
                // When the tutorial is skipped, the top HUD override is released and the
                // completion listener is dropped at once.
                RemoveOverrideTopHudConfigSignal.Dispatch();
                RemoveListeners();
                return;
            }

            // The tutorial starts 0.1 seconds later rather than during registration.
            TweenFactory.GetInstance().DelayedCall(0.1f, StartTutorial);
        }

        private void StartTutorial()
        {
            MessageRunner.Start(View.GetMessageList());
            // The seen signal fires as soon as messages start, so the tutorial counts as shown
            // even if it is left before completion.
            LandingScreenStoreTutorialSeenSignal.Dispatch();
        }

        private void HandleMessagesComplete()
        {
            RemoveListeners();

            // The listener is removed before the store opens, so a later completion from the same
            // runner is ignored.
            ShowStoreSignal.Dispatch(StoreTab.Packs);
        }
    }
}
