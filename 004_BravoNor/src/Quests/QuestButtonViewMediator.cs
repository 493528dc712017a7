/*
 * Connects QuestButtonView to quest state. OnRegister subscribes to the button tap, quest
 * availability and quest-screen-visible signals, then refreshes once so the counter and the
 * new-quest state are correct at once. OnRemove unsubscribes the same three handlers. A tap
 * dispatches ShowQuestScreenSignal, and further taps are ignored until QuestScreenIsVisibleSignal
 * fires, so repeated taps cannot request the screen again while it opens.
 */
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using strange.extensions.mediation.impl;

namespace BravoNor.Quests {
    class QuestButtonViewMediator : Mediator {

        [Inject]
        public QuestButtonView View { private get; set; }
        
        [Inject]
        public ShowQuestScreenSignal ShowQuestScreenSignal { private get; set; }
        
        [Inject]
        public QuestProvider QuestProvider { private get; set; }
        
        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }
        
        [Inject]
        public QuestAvailabilityUpdatedSignal QuestAvailabilityUpdatedSignal { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestScreenIsVisibleSignal QuestScreenIsVisibleSignal { private get; set; }

        private bool AllowClick = true;
        
        public override void OnRegister() {
            View.OnButtonTappedSignal.AddListener(HandleButtonTapped);
            QuestAvailabilityUpdatedSignal.AddListener(HandleQuestAvailabilityUpdated);
            QuestScreenIsVisibleSignal.AddListener(HandleQuestScreenVisible);
            HandleQuestAvailabilityUpdated();
        }

        public override void OnRemove() {
            View.OnButtonTappedSignal.RemoveListener(HandleButtonTapped);
            QuestAvailabilityUpdatedSignal.RemoveListener(HandleQuestAvailabilityUpdated);
            QuestScreenIsVisibleSignal.RemoveListener(HandleQuestScreenVisible);
        }
        
        private void HandleQuestAvailabilityUpdated() {
            View.SetCount(QuestProvider.GetDisplayedQuestsCount());
            // Without an identity, hasNew is false, and the && keeps GetIdentity from being
            // called.
            bool hasNew = IdentityProvider.HasIdentity() && QuestUtils.HasNewQuests(IdentityProvider.GetIdentity());
            View.SetQuestHudState(hasNew);
        }

        private void HandleButtonTapped() {
            if (!AllowClick)
            {
                return;
            }

            // AllowClick is cleared before the dispatch, and only HandleQuestScreenVisible sets it
            // again. If that signal never fires, the button stays blocked.
            AllowClick = false;
            ShowQuestScreenSignal.Dispatch();
        }

        private void HandleQuestScreenVisible()
        {
            AllowClick = true;
        }
    }
}
