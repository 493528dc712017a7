/*
 * Progresses navigate-to-screen quest events by 1, but only when the injected ScreenRequest's Name
 * equals the event's ScreenName.
 */
using BravoNor.Core.Data;
using BravoNor.Quests;

namespace BravoNor.Inventory
{
    public class CheckQuestNavigationCommand : CheckOutOfGameQuestCommand<NavigateToScreenQuestEventConfig>
    {
        [Inject]
        public ScreenRequest ScreenRequest { private get; set; }

        protected override bool AdditonalClauses(QuestEventConfig questEvent)
        {
            return ScreenRequest.Name == ((NavigateToScreenQuestEventConfig) questEvent).ScreenName;
        }
    }
}
