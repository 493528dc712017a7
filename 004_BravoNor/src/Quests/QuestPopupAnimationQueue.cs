/*
 * Shows quest popups one at a time, with completion popups always ahead of new-quest popups.
 * QueuePopup puts a tracker into one of two first-in, first-out queues and starts loading its
 * prefab. When the load returns, HandlePrefabLoaded builds and fills the view and wires its
 * CompleteSignal to OnComplete. PlayQueue plays the head tracker if it is loaded; otherwise it
 * hooks itself to that tracker's load callback and returns. OnComplete destroys the active view,
 * clears Playing and calls PlayQueue again, so the queues drain themselves until empty, at which
 * point CompleteSignal is dispatched.
 */
namespace BravoNor.Quests
{
    using System.Collections.Generic;
    using BravoNor.Common;
    using BravoNor.Core.Data;
    using BravoNor.Core.Services;
    using BravoNor.Engine;
    using BravoNor.Utilities;
    using strange.extensions.context.api;
    using strange.extensions.signal.impl;
    using UnityEngine;

    public class QuestPopupAnimationQueue
    {
        [Inject] public ResourceLoader ResourceLoader { private get; set; }
        [Inject] public GameObjectInstantiator GameObjectInstantiator { private get; set; }
        [Inject] public QuestDataService QuestDataService { private get; set; }
        [Inject] public QuestProvider QuestProvider { private get; set; }
        [Inject] public QuestUtils QuestUtils { private get; set; }
        [Inject] public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }
        [Inject] public LocalizationMapper LocalizationMapper { private get; set; }
        [Inject] public ChannelLogger ChannelLogger { private get; set; }
        [Inject] public AnimateGemIncreaseSignal AnimateGemIncreaseSignal { private get; set; }
        [Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }

        [Inject] public QuestPopupAnimationQueueCompleteSignal CompleteSignal { get; set; }
        [Inject(ContextKeys.CONTEXT_VIEW)] public GameObject ContextView { private get; set; }

        /// <summary>
        /// Set while a popup is on screen. It makes PlayQueue return early, so a second call cannot
        /// start another popup over the active one.
        /// </summary>
        private bool Playing;
        /// <summary>
        /// The popup currently playing. OnComplete acts on this view rather than on whichever view
        /// raised the signal, since only the active view has been played.
        /// </summary>
        private QuestPopupView ActiveView;

        /// <summary>
        /// Completion popups drain before any new-quest popup. For example, if new-quest A is
        /// queued and then completion B, PlayQueue shows B first and then A.
        /// </summary>
        private readonly Queue<QuestPopupViewTracker> CompletionPopups = new Queue<QuestPopupViewTracker>();
        private readonly Queue<QuestPopupViewTracker> NewQuestPopups = new Queue<QuestPopupViewTracker>();

        public virtual void QueuePopup(string prefabPath, string questId, bool tapToContinue, bool completion,
            bool timeToReward)
        {
            var newTracker = new QuestPopupViewTracker()
            {
                IsCompletion = completion,
                IsTimeToReward = timeToReward
            };

            var queue = completion ? CompletionPopups : NewQuestPopups;
            queue.Enqueue(newTracker);

            // The tracker is enqueued before the load starts, so queue order follows call order
            // even if prefabs finish loading out of order. PlayQueue waits on a still-loading head
            // tracker instead of skipping it.
            newTracker.PrefabLoadRequest = ResourceLoader.LoadResourceAsync<GameObject>(prefabPath,
                (go) => { HandlePrefabLoaded(newTracker, go, questId, tapToContinue); });
        }

        private void HandlePrefabLoaded(QuestPopupViewTracker viewTracker, GameObject go, string questId,
            bool tapToContinue)
        {
            // The view is instantiated under ContextView. Its Awake deactivates it, so it stays
            // hidden until PlayQueue calls Play.
            var view = GameObjectInstantiator.InstantiatePrefabWithoutContextAdd(go, ContextView).GetComponent<QuestPopupView>();
            viewTracker.View = view;

            var questConfig = QuestDataService.GetQuest(questId);

            var title = LocalizationMapper.TranslateString(questConfig.Title);
            var description = LocalizationMapper.TranslateString(questConfig.Description);
            var reward = QuestProvider.GetQuestReward(questId);

            view.Panel.SetRefreshable(false);
            view.Panel.PopulateData(title, description, questConfig.RewardTier, questConfig.RelevantFactions, reward,
                QuestUtils.GetTotalQuestProgress(questId), QuestUtils.GetTotalQuestGoal(questConfig));

            if (viewTracker.IsCompletion)
            {
                view.IsCompletion = true;
                view.IsTimeToReward = viewTracker.IsTimeToReward;
                view.RewardAmount = reward;
                // Rewards are marked displayed as soon as the view is built, before the popup is
                // actually played.
                QuestProgressProvider.MarkRewardsDisplayed(questId);
            }

            UpdateRewardLevelSprite(view, questConfig);
            view.TapToContinue = tapToContinue;
            // Every loaded view hooks OnComplete, and OnComplete removes the hook from the active
            // view before destroying it.
            view.CompleteSignal.AddListener(OnComplete);

            // Runs the tracker's load callback. If PlayQueue found this tracker still loading,
            // that callback is PlayQueue, which resumes the queue.
            viewTracker.OnPrefabLoaded();
        }

        private void UpdateRewardLevelSprite(QuestPopupView view, QuestConfig quest)
        {
            if (view == null)
            {
                ChannelLogger.LogWarning("QUESTS", "QuestPopupView is null");
                return;
            }            

            // A view without a reward image is skipped silently, unlike a null view or a null
            // config, which both log a warning.
            if (view.RewardImage == null)
            {
                return;
            }

            if (quest == null)
            {
                ChannelLogger.LogWarning("QUESTS", "QuestConfig is null");
                return;
            }

            // RewardTier is used as an index into RewardLevelIcons. With 3 icons, tier 2 picks the
            // third icon, while tier 3 only logs a warning and leaves the sprite unchanged.
            if (view.Panel.RewardLevelIcons.Count > quest.RewardTier)
            {
                view.RewardImage.sprite = view.Panel.RewardLevelIcons[quest.RewardTier];
            }
            else
            {
                ChannelLogger.LogWarning("QUESTS",
                    string.Format("RewardLevelIcons for questId:{0} does not contain level for tier:{1}",
                        quest.QuestId, quest.RewardTier));
            }
        }

        private void OnComplete()
        {
            // The gem increase is dispatched only for popups flagged as time to reward, using the
            // amount stored when the view was built.
            if (ActiveView.IsTimeToReward)
            {
                AnimateGemIncreaseSignal.Dispatch(ActiveView.RewardAmount);
            }

            ActiveView.CompleteSignal.RemoveListener(OnComplete);
            ObjectLifecycleManager.Destroy(ActiveView.gameObject);
            // Playing must be cleared before PlayQueue runs, or its guard would stop the next
            // popup from starting.
            Playing = false;
            PlayQueue();
        }

        public void PlayQueue()
        {
            if (Playing)
            {
                return;
            }

            var nextViewInQueue = PeekNextPopupViewTracker();

            // Go back to active game
            if (nextViewInQueue == null)
            {
                // Dispatched every time PlayQueue finds both queues empty, including a call made
                // when nothing was ever queued.
                CompleteSignal.Dispatch();
                return;
            }

            // View has not been loaded yet and we need to wait for it 
            if (nextViewInQueue.IsViewLoading())
            {
                // This assignment replaces any earlier callback. The tracker stays at the head of
                // its queue, so the later PlayQueue call peeks the same tracker.
                nextViewInQueue.OnPrefabLoaded = PlayQueue;
                return;
            }

            // Peek and pop use the same priority order, so this dequeues exactly the tracker
            // checked above.
            ActiveView = PopNextPopupViewTracker().View;
            ActiveView.Play();
            Playing = true;
        }

        private QuestPopupViewTracker PeekNextPopupViewTracker()
        {
            if (CompletionPopups.Count > 0)
            {
                return CompletionPopups.Peek();
            }

            if (NewQuestPopups.Count > 0)
            {
                return NewQuestPopups.Peek();
            }

            return null;
        }

        private QuestPopupViewTracker PopNextPopupViewTracker()
        {
            if (CompletionPopups.Count > 0)
            {
                return CompletionPopups.Dequeue();
            }

            if (NewQuestPopups.Count > 0)
            {
                return NewQuestPopups.Dequeue();
            }

            return null;
        }

        public virtual bool IsPlaying()
        {
            return Playing;
        }
    }
}
