/*
 * Keeps win and loss counts for each pair of progression id and node index. The counts can be
 * cleared for one node or for all, saved, and written to the log.
 */
namespace BravoNor.Progression
{
    /// <summary>
    /// I track player progress.  I am stateful.
    /// </summary>
    public interface PvEProgressTracker
    {
        void RecordWin(int progressionId, int nodeIndex);

        void RecordLoss(int progressionId, int nodeIndex);

        int GetWins(int progressionId, int nodeIndex);

        int GetLosses(int progressionId, int nodeIndex);

        void ClearAllProgress();

        void ClearProgressForProgressionNode(int progressionId, int nodeIndex);

        void Save();

        void DumpProgressToLog();
    }
}
