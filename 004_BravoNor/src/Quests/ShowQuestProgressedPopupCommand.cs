/*
 * Queues the quest-progressed popup for the injected quest id with the given TapThrough flag. It
 * is bound to QuestProgressedSignal and only queues, leaving playback to ShowQuestPopupsCommand.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class ShowQuestProgressedPopupCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public bool TapThrough { private get; set; }

        [Inject]
        public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.QueuePopup(
                "Prefabs/UI/Quests/QuestProgressedPopup",
                QuestId,
                TapThrough,
                true,
                false
            );
        }
    }
}
