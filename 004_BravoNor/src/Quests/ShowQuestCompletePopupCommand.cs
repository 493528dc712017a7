/*
 * Queues the quest-complete popup for the injected quest id, passing TapThrough along. Quests the
 * progress provider reports as already displayed are skipped.
 */
using BravoNor.Application;
using BravoNor.Utilities;

namespace BravoNor.Quests
{
    public class ShowQuestCompletePopupCommand : HeroesCommand
    {
        [Inject]
        public string QuestId { private get; set; }

        [Inject]
        public bool TapThrough { private get; set; }

        [Inject]
        public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        [Inject]
        public QuestProgressProvider QuestProgressProvider { private get; set; }

        public override void Execute()
        {
            if (!QuestProgressProvider.HasBeenDisplayed(QuestId))
            {
                // Apart from the prefab, this call differs from the progressed popup's only in its
                // last flag, which is true here.
                QuestPopupAnimationQueue.QueuePopup(
                    "Prefabs/UI/Quests/QuestCompletePopup",
                    QuestId,
                    TapThrough,
                    true,
                    true
                );
            }
        }
    }
}
