/*
 * Decides whether a tutorial trigger should fire for a screen and records each tutorial it runs.
 * ShouldTrigger requires every condition to pass: the tutorial is unseen or the debug override is
 * set, any feature-unlock quest is PendingTurnIn, the screen has enough recorded views, the
 * trigger's own check passes, and the match is not PvP. RunAndRecordTutorial dispatches
 * ShowTutorialSignal and then tags the user as having seen it.
 */
using BravoNor.Engine;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Quests;
using BravoNor.Engine.Data;
using static BravoNor.Engine.Data.QuestProgression;
using strange.extensions.mediation.impl;

namespace BravoNor.Tutorial
{
    public class TutorialManager
    {
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public QuestUtils QuestUtils { private get; set; }

        [Inject]
        public ShowTutorialSignal ShowTutorialSignal { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }
        
        [Inject]
        public MatchType MatchType { private get; set; }

        public virtual bool ShouldTrigger(TutorialTrigger trigger, string screenRequestName)
        {
            // The checks short-circuit in order, so quest state, screen views and the trigger's
            // own check are queried only while the earlier checks pass.
            return HasNotAlreadySeenTutorialOrIgnoreSeenTag(trigger) 
                   && TriggerIsNotFeatureUnlockOrQuestIsComplete(trigger) 
                   && HasSeenScreenEnoughTimes(trigger, screenRequestName) 
                   && trigger.ShouldTrigger() 
                   && !MatchType.IsPvp();
        }

        private bool HasNotAlreadySeenTutorialOrIgnoreSeenTag(TutorialTrigger trigger)
        {
            return trigger.IsDebugIgnoreSeenTag() || !SeenTutorial(trigger.GetTutorialTag());
        }

        private bool TriggerIsNotFeatureUnlockOrQuestIsComplete(TutorialTrigger trigger)
        {
            // With no unlock quest set, quest state does not gate the trigger.
            if (string.IsNullOrEmpty(trigger.GetFeatureUnlockQuestId()))
            {
                return true;
            }

            ProgressionState unlockQuestProgressState = QuestUtils.GetUpdatedProgressionState(trigger.GetFeatureUnlockQuestId());
            // Only PendingTurnIn passes; any other progression state blocks the tutorial.
            return unlockQuestProgressState == ProgressionState.PendingTurnIn;
        }

        private bool HasSeenScreenEnoughTimes(TutorialTrigger trigger, string screenRequestName)
        {
            var screenViews = LocalDataProvider.GetLocalData().ScreenViews;
            // A screen never recorded leaves screenView at 0. TutorialTriggerCommand counts the
            // current view first, so a TriggerCount of 1 fires on the first visit and 2 on the
            // second.
            screenViews.TryGetValue(screenRequestName, out int screenView);
            return screenView >= trigger.GetTriggerCount();
        }

        private bool SeenTutorial(UserTag tutorialTag)
        {
            // Any tag value above zero counts as seen; TagTutorialSeen writes 1.
            return UserService.GetTagValue(tutorialTag) > 0;
        }

        public virtual void RunAndRecordTutorial(TutorialRequest tutorialRequest)
        {
            ShowTutorialSignal.Dispatch(tutorialRequest);
            TagTutorialSeen(tutorialRequest.TutorialTrigger.GetTutorialTag());
        }

        private void TagTutorialSeen(UserTag tutorialTag)
        {
            UserService.Tag(tutorialTag, 1);
            UserService.Save();
        }
    }
}
