/*
 * Queues the new-quest slide-in popup for the injected quest id. It only queues;
 * ShowQuestPopupsCommand plays the queue later.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class ShowNewQuestPopupCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.QueuePopup("Prefabs/UI/Quests/NewQuestSlideIn", QuestId, false, false, false);
        }
    }
}
