/*
 * Runs when a screen is requested and collects the TutorialTriggerComponents under the screen's
 * root. If there are any, it counts one more view of that screen in local data. It then checks the
 * triggers from the lowest trigger count upward and runs the first one TutorialManager accepts, so
 * at most one tutorial starts per request.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.LocalDataStore;

namespace BravoNor.Tutorial
{
    public class TutorialTriggerCommand : HeroesCommand
    {
        [Inject]
        public TutorialManager TutorialManager { private get; set; }

        [Inject]
        public ScreenRequest ScreenRequest { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            var tutorialTriggers = GetTutorialTriggers();
            // Screens without triggers return here, so their views are never counted.
            if (tutorialTriggers.Count == 0)
            {
                return;
            }

            string screenName = ScreenRequest.Name;
            RecordScreenView(screenName);
            RunFirstEligibleTutorial(tutorialTriggers, screenName);
        }

        private List<TutorialTrigger> GetTutorialTriggers()
        {
            TutorialTriggerComponent[] components = ScreenRequest.RootGameObject.GetComponentsInChildren<TutorialTriggerComponent>();
            // GetComponentsInChildren includes the root object itself and, called without an
            // argument, returns only active objects.
            return new List<TutorialTrigger>(components);
        }

        private void RecordScreenView(string screenName)
        {
            var screenViews = LocalDataProvider.GetLocalData().ScreenViews;
            screenViews.TryGetValue(screenName, out int currentCount);
            screenViews[screenName] = currentCount + 1;
        }

        private void RunFirstEligibleTutorial(List<TutorialTrigger> triggers, string screenName)
        {
            // Sorted ascending by trigger count, so triggers with counts 3 and 1 are checked as 1
            // then 3. List.Sort is not stable, so triggers with equal counts have no fixed order.
            triggers.Sort((lhs, rhs) =>  lhs.GetTriggerCount().CompareTo(rhs.GetTriggerCount()));

            for (int i = 0; i < triggers.Count; i++)
            {
                var trigger = triggers[i];
                if (!TutorialManager.ShouldTrigger(trigger, screenName))
                {
                    continue;
                }

                var tutorialRequest = new TutorialRequest {TutorialTrigger = trigger, BaseScreenName = screenName};
                TutorialManager.RunAndRecordTutorial(tutorialRequest);
                break;
            }
        }
    }
}
