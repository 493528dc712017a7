/*
 * Turns a timer display on and off and updates it with the time left and the duration.
 */
namespace BravoNor.Game
{
    public interface TurnTimerViewAdapter
    {
        void Activate();
        void Deactivate();
        void UpdateTime(long timeLeft, long duration);
    }
}
