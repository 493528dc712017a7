using BravoNor.Common;

namespace BravoNor.AutomationServer
{
    /// <summary>
    /// Records screen transition times, named times and timing steps for the automation server.
    /// </summary>
    public interface AutomationTimeRecorder
    {
        void RecordTransitionTime(ScreenRequest request, float startTime);

        void RecordTime(string name, float startTime);

        void RecordTimingStep(TimingStep step);

        float GetCurrentTime();
    }
}
