/*
 * Has only start and stop calls; any readout lies with the implementer.
 */
namespace BravoNor.Game
{
    public interface TimeSinceLastActionTrackerInterface
    {
        void StartTracking();
        void StopTracking();
    }
}
