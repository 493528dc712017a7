/*
 * Plays whatever popups earlier commands have added to the shared QuestPopupAnimationQueue.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ShowQuestPopupsCommand : HeroesCommand
    {
        [Inject]
        public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.PlayQueue();
        }
    }
}
