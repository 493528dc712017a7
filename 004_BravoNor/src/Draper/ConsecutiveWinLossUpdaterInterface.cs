/*
 * Declares two parameterless calls, one to record a win and one to record a loss.
 */
namespace BravoNor.Draper
{
    public interface ConsecutiveWinLossUpdaterInterface
    {
        void RecordWin();
        void RecordLoss();
    }
}
