/*
 * Carries the launch type and load time for one session-start metric.
 */
namespace BravoNor.CopernicusEvents
{
    public class CopernicusSessionStartEvent
    {
        public int LoadTime;
        public CopernicusSessionStartLaunchType LaunchType;
    }
}
