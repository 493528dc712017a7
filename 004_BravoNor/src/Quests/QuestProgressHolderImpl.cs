/*
 * Keeps one QuestProgress in memory. GetProgress returns null until ClearProgress or SetProgress
 * has run, and SetProgress keeps the passed instance itself.
 */
namespace BravoNor.Quests
{
    using BravoNor.Engine.Data;

    public class QuestProgressHolderImpl : QuestProgressHolder
    {
        private QuestProgress Progress;

        public virtual void ClearProgress()
        {
            Progress = new QuestProgress();
        }

        public virtual QuestProgress GetProgress()
        {
            return Progress;
        }

        public void SetProgress(QuestProgress progress)
        {
            Progress = progress;
        }
    }
}
