/*
 * Declares two float clocks behind one interface: unscaled time and real time since startup.
 */
namespace BravoNor.Common
{
    public interface TimeProvider
    {
        float GetUnscaledTime();
        float GetRealTimeSinceStartup();
    }
}
