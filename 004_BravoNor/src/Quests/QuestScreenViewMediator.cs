/*
 * Drives the quest screen. On register it sizes a slot table to match the view's active panels,
 * fills each panel from the quest provider and swipes in quests still marked New. Each frame,
 * Update turns the first slot after the active quests into a countdown or a "refreshing"
 * placeholder. A refresh button clears its slot and asks the provider for a replacement; the
 * replacement arrives through NewQuestAvailableSignal and is swiped into the first empty slot.
 * VisibleQuestIds, the view's panel lists and its animators all share one slot index.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using Math = System.Math;

namespace BravoNor.Quests
{
    public class QuestScreenViewMediator : Mediator
    {
        [Inject]
        public QuestScreenView View { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public QuestProvider QuestProvider { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject]
        public QuestAvailabilityUpdatedSignal QuestAvailabilityUpdatedSignal { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        [Inject]
        public NotifyGameOverFlowCoordinatorExtraScreenClosedSignal NotifyGameOverFlowCoordinatorExtraScreenClosedSignal
        {
            private get;
            set;
        }

        [Inject]
        public NewQuestAvailableSignal NewQuestAvailableSignal { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }

        private readonly AnimationParameter SwipeParameter = new AnimationParameter { Name = "Swipe_Trigger" };
        /// <summary>
        /// Countdown from the last timer frame; it is null until the first one, so that frame plays
        /// no tick.
        /// </summary>
        private TimeSpan? PreviousTimeUntilQuestUpdate;
        /// <summary>
        /// One quest id per active panel; an empty string marks a free slot, which
        /// FindFirstEmptyPanelIndex looks for.
        /// </summary>
        private readonly List<string> VisibleQuestIds = new List<string>();

        public override void OnRegister()
        {
            base.OnRegister();

            View.BackButtonPressedSignal.AddListener(OnBackButtonPressed);
            View.RefreshButtonPressedSignal.AddListener(RefreshPanel);
            View.SkuButtonPressedSignal.AddListener(OnSkuButtonPressed);
            NewQuestAvailableSignal.AddListener(ShowQuestAsNew);

            // The slot table must exist before PopulatePanels, which writes into it by index.
            InitializeActiveQuestList();
            PopulatePanels();
        }

        private void InitializeActiveQuestList()
        {
            for (int i = 0; i < View.ActivePanels.Count; i++)
                VisibleQuestIds.Add(string.Empty);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            View.BackButtonPressedSignal.RemoveListener(OnBackButtonPressed);
            View.RefreshButtonPressedSignal.RemoveListener(RefreshPanel);
            View.SkuButtonPressedSignal.RemoveListener(OnSkuButtonPressed);
            NewQuestAvailableSignal.RemoveListener(ShowQuestAsNew);
        }

        public void Update()
        {
            // The slot right after the active quests shows the pending state, moved one further
            // while a refresh is in flight. E.g. with three panels and two active quests it is
            // slot 2; with a refresh also running it is 3, so nothing is drawn.
            int activePending = QuestProvider.GetActiveQuests().Count;

            if (QuestProvider.IsRefreshing)
                activePending += 1;

            if (activePending >= View.ActivePanels.Count)
                return;

            View.ActivePanels[activePending].SetRefreshable(false);
            if (QuestProvider.IsRequesting) {
                string header = LocalizationMapper.TranslateString("QUEST_REFRESHING");
                View.ActivePanels[activePending].PopulatePending(header, string.Empty, false);
            }
            else {
                TimeSpan timeUntilQuestUpdate = QuestDataService.NextQuestTime();
                // A tick plays when the seconds part differs from the last timer frame.
                // PreviousTimeUntilQuestUpdate is only updated on this branch, so the first frame
                // after a request compares against the value from before it.
                if (HasSecondsChanged(timeUntilQuestUpdate))
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Quest_Timer_Tick"));
                PreviousTimeUntilQuestUpdate = timeUntilQuestUpdate;

                string header = LocalizationMapper.TranslateString(QuestProvider.RecentError ? "QUEST_SERVER_ERROR" : "NEXT_QUEST_HEADER");
                // Hours are printed unpadded, and minutes and seconds as two digits of their
                // absolute value: 1 h 5 min 9 s gives 1:05:09.
                string timer = $"{timeUntilQuestUpdate.Hours}:{Math.Abs(timeUntilQuestUpdate.Minutes).ToString("D2")}:{Math.Abs(timeUntilQuestUpdate.Seconds).ToString("D2")}";
                View.ActivePanels[activePending].PopulatePending(header, timer, true);
                View.PanelAnimators[activePending].enabled = false;
            }

            // Slots past the pending one stay without animation.
            for (int i = activePending + 1; i < View.ActivePanels.Count; i++)
                View.PanelAnimators[i].enabled = false;
        }

        private bool HasSecondsChanged(TimeSpan newTimeUntilQuestUpdate)
        {
            return PreviousTimeUntilQuestUpdate.HasValue && newTimeUntilQuestUpdate.Seconds != PreviousTimeUntilQuestUpdate.Value.Seconds;
        }

        private void RefreshPanel(int index)
        {
            // The id is read before the slot is cleared because the provider needs it to know
            // which quest to replace. The cleared slot then becomes the first empty one that
            // ShowQuestAsNew can fill.
            var questId = VisibleQuestIds[index];

            VisibleQuestIds[index] = string.Empty;

            string header = LocalizationMapper.TranslateString("QUEST_REFRESHING");
            View.ActivePanels[index].PopulatePending(header, string.Empty, false);
            View.PanelAnimators[index].enabled = false;

            // Every refresh button, on both active and incoming panels, is switched off while the
            // request runs.
            for (int i = 0; i < View.ActivePanels.Count; i++) {
                View.ActivePanels[i].SetRefreshable(false);
                View.IncomingPanels[i].SetRefreshable(false);
            }

            QuestProvider.RefreshQuest(questId);
        }

        private void ShowQuestAsNew(string questId)
        {
            // When no slot is free (result -1), the new quest is not shown.
            int firstEmptyPanelIndex = FindFirstEmptyPanelIndex();
            if (firstEmptyPanelIndex >= 0)
                SetPanelToEnter(firstEmptyPanelIndex, questId);
        }

        private int FindFirstEmptyPanelIndex()
        {
            for (int i = 0; i < VisibleQuestIds.Count; ++i) {
                if (string.IsNullOrEmpty(VisibleQuestIds[i])) {
                    return i;
                }
            }
            return -1;
        }

        private void SetPanelToEnter(int index, string questId)
        {
            if (index < 0 || index >= View.IncomingPanels.Count)
                return;

            // The quest is drawn on the incoming panel and slid in by the swipe trigger. The slot
            // is claimed at once, so a second new quest picks another slot.
            VisibleQuestIds[index] = questId;
            SetPanelData(questId, View.IncomingPanels[index], QuestProvider.CanRefresh(questId));
            View.PanelAnimators[index].enabled = true;
            View.PanelAnimators[index].SetTrigger(SwipeParameter.Id);
            View.PanelListenters[index].RegisterEnterAction(AnimatorTags.Complete.Id, OnSwipeFinished);

            // Marking the quest InProgress and saving it means PopulatePanels draws it directly,
            // without the swipe, the next time the screen opens.
            QuestProgressProvider.SetQuestProgressionState(questId, QuestProgression.ProgressionState.InProgress);
            QuestProgressProvider.PersistPlayerProgress();

            QuestAvailabilityUpdatedSignal.Dispatch();
        }

        private void OnSwipeFinished(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
        {
        }

        private void OnSkuButtonPressed()
        {
            // The injected Screen object is reused, so its old prefab paths are cleared before the
            // featured SKU screen's path is added.
            Screen.PrefabPaths.Clear();
            Screen.PrefabPaths.Add("Prefabs/UI/QuestFeaturedSkuScreen");
            Screen.Name = "QuestFeaturedSkuScreen";
            ScreenLoader.OverlayScreenAsync(Screen);
        }

        private void OnBackButtonPressed()
        {
            ScreenLoader.PopScreen();
            NotifyGameOverFlowCoordinatorExtraScreenClosedSignal.Dispatch();
        }

        private void PopulatePanels()
        {
            var quests = QuestProvider.GetActiveQuests();
            int questCount = quests.Count;

            for (int i = 0; i < View.ActivePanels.Count; ++i) {
                if (i < questCount) {
                    string questId = quests[i];
                    VisibleQuestIds[i] = questId;

                    // A quest still in state New gets a blank active panel, with its data on the
                    // incoming panel, where SetPanelToEnter animates it in.
                    bool newQuest = QuestProgressProvider.GetPlayerQuestProgressionState(questId) == QuestProgression.ProgressionState.New;
                    if (newQuest) {
                        SetPanelData(string.Empty, View.ActivePanels[i], false);
                        SetPanelToEnter(i, questId);
                    }
                    else {
                        SetPanelData(questId, View.ActivePanels[i], QuestProvider.CanRefresh(questId));
                    }
                }
                else {
                    // Slots past the quest count are cleared, which leaves them free for
                    // NewQuestAvailableSignal.
                    VisibleQuestIds[i] = string.Empty;
                    SetPanelData(string.Empty, View.ActivePanels[i], false);
                }
            }
        }

        private void SetPanelData(string questId, QuestPanelView panel, bool refreshable)
        {
            // An empty id draws a blank pending panel. A quest whose events have all reached their
            // goals (PendingTurnIn) shows the turn-in text and cannot be refreshed, whatever the
            // caller passed.
            if (questId != string.Empty) {
                QuestConfig quest = QuestDataService.GetQuest(questId);

                string questDescription = LocalizationMapper.TranslateString(quest.Description);

                if (QuestUtils.GetUpdatedProgressionState(questId) == QuestProgression.ProgressionState.PendingTurnIn) { 
                    questDescription = LocalizationMapper.TranslateString("QUEST_TURN_IN");
                    refreshable = false;
                }

                string questTitle = LocalizationMapper.TranslateString(quest.Title);

                panel.SetRefreshable(refreshable);
                // The progress bar gets the sum of stored event progress and the sum of event
                // goals, both from QuestUtils.
                panel.PopulateData(questTitle, questDescription, quest.RewardTier, quest.RelevantFactions, QuestProvider.GetQuestReward(questId),
                                    QuestUtils.GetTotalQuestProgress(questId), QuestUtils.GetTotalQuestGoal(quest));
            }
            else {
                panel.SetRefreshable(false);
                panel.PopulatePending(string.Empty, string.Empty, true);
            }
        }
    }
}
